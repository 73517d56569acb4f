// Stand-in for the maker's data library (IVG.Data.Repositories.VG): the repositories of elections,
// offices, races and persons as they are being prepared (working data), over the in-memory store.
// The filter expressions run on the entities built from the store's rows.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class InMemoryElectionRepository : IElectionRepository
{
    private readonly DataStore _store;

    public InMemoryElectionRepository(DataStore store)
    {
        _store = store;
    }

    private List<CreatedElectionRow> Matching(List<Expression<Func<ElecT, bool>>> filters)
    {
        var keys = ElectionTables.Where(ElectionTables.CreatedElections(_store), filters).Select(x => x.ElecK).ToHashSet();
        return _store.CreatedElections.Where(x => keys.Contains(x.ElecK)).OrderBy(x => x.ElecDay).ThenBy(x => x.ElecK).ToList();
    }

    public Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinkAsync(List<Expression<Func<ElecT, bool>>> filters)
    {
        lock (_store.Sync)
        {
            return Task.FromResult<IEnumerable<ElectionLinkRecord>>(Matching(filters)
                .Select(x => ElectionTables.Link(x.ElecK, x.Text, x.ElecDay)).ToList());
        }
    }

    /// <summary>
    /// includeProperties is ignored in this stub, here and in the office, race and person queries,
    /// so the models come back built the same whatever related rows it names. The repository
    /// interfaces describe it as naming the related rows to load with the matching rows.
    /// </summary>
    public Task<IEnumerable<ElectionModel>> GetAsync(List<Expression<Func<ElecT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            return Task.FromResult<IEnumerable<ElectionModel>>(Matching(filters)
                .Select(x => ElectionTables.CreatedElection(_store, x)).ToList());
        }
    }

    public Task<IEnumerable<PoliticalOfficeModel>> GetAsync(List<Expression<Func<OfficeT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.Offices(_store), filters).Select(x => x.OfficeK).ToHashSet();
            return Task.FromResult<IEnumerable<PoliticalOfficeModel>>(_store.Offices
                .Where(x => keys.Contains(x.OfficeK))
                .OrderBy(x => x.ElecK).ThenBy(x => x.OfficeLevelK).ThenBy(x => x.OfficeK)
                .Select(x => new PoliticalOfficeModel { OfficeK = x.OfficeK, ElecK = x.ElecK, OfficeLevelK = x.OfficeLevelK, Text = x.Text })
                .ToList());
        }
    }
}

public class InMemoryRaceRepository : IRaceRepository
{
    private readonly DataStore _store;

    public InMemoryRaceRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<IVG.Data.Models.VG.RaceModel>> GetAsync(List<Expression<Func<RaceT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.CreatedRaces(_store), filters).Select(x => x.RaceK).ToHashSet();
            return Task.FromResult<IEnumerable<IVG.Data.Models.VG.RaceModel>>(_store.CreatedRaces
                .Where(x => keys.Contains(x.RaceK))
                .OrderBy(x => x.ElecK).ThenBy(x => x.OfficeLevelK).ThenBy(x => x.RaceK)
                .Select(x => new IVG.Data.Models.VG.RaceModel { RaceK = x.RaceK, ElecK = x.ElecK, OfficeLevelK = x.OfficeLevelK, Text = x.Text })
                .ToList());
        }
    }
}

public class InMemoryPersRepository : IPersRepository
{
    private readonly DataStore _store;
    private readonly IPartnerRepository _partnerRepository;

    public InMemoryPersRepository(DataStore store, IPartnerRepository partnerRepository)
    {
        _store = store;
        _partnerRepository = partnerRepository;
    }

    public Task<IEnumerable<PersonModel>> GetAsync(List<Expression<Func<PersT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.Persons(_store), filters).Select(x => x.PersK).ToHashSet();
            return Task.FromResult<IEnumerable<PersonModel>>(_store.Persons
                .Where(x => keys.Contains(x.PersK))
                .OrderBy(x => x.Last).ThenBy(x => x.First).ThenBy(x => x.PersK)
                .Select(x => new PersonModel { PersK = x.PersK, First = x.First, Last = x.Last })
                .ToList());
        }
    }

    /// <summary>Whether the candidate is among the candidates the partner endorses.</summary>
    public async Task<bool> IsCandidatePartnerEndorsed(string partnerK, int? canK)
    {
        if (canK == null || string.IsNullOrWhiteSpace(partnerK))
        {
            return false;
        }

        return (await _partnerRepository.GetEndorsedCanKs(partnerK)).Contains(canK.Value);
    }
}
