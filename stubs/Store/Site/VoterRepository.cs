// Stand-in for the maker's data library (IVG.Data.Repositories.VgHistory.VoterRepository,
// VisitRepository, VisitContactRepository): the site's visitors, their visits, the pages and races
// they viewed and the contacts they made, kept in the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VgHistory;
using IVG.Data.Models.VgHistory;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VgHistory;

public class VoterRepository : IVoterRepository
{
    private readonly DataStore _store;

    public VoterRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The matching voters with all their visits.</summary>
    public Task<IEnumerable<VoterModel>> GetAsync(Expression<Func<VoterT, bool>> filter, string? includeProperties)
    {
        return Task.FromResult(Get(filter, _ => true));
    }

    /// <summary>The matching voters with the visits of today and yesterday (UTC) only.</summary>
    public Task<IEnumerable<VoterModel>> GetLimitedAsync(Expression<Func<VoterT, bool>> filter)
    {
        var since = DateTime.UtcNow.Date.AddDays(-1);
        return Task.FromResult(Get(filter, visit => visit.TimeStamp >= since));
    }

    /// <summary>Adds the voter (a key of 0 gets the next free key, set on the given model) or
    /// replaces the voter with its key; the visits are kept apart and are not changed.</summary>
    public Task<int> UpsertAsync(VoterModel voter)
    {
        ArgumentNullException.ThrowIfNull(voter);
        lock (_store.Sync)
        {
            if (voter.VoterK == 0)
            {
                voter.VoterK = DataStore.NextKey(_store.Voters, x => x.VoterK);
            }

            var row = SiteQuery.Copy(voter) with { Visits = new List<VisitModel>() };
            var index = _store.Voters.FindIndex(x => x.VoterK == voter.VoterK);
            if (index >= 0)
            {
                _store.Voters[index] = row;
            }
            else
            {
                _store.Voters.Add(row);
            }

            return Task.FromResult(voter.VoterK);
        }
    }

    private IEnumerable<VoterModel> Get(Expression<Func<VoterT, bool>> filter, Func<VisitModel, bool> visitFilter)
    {
        lock (_store.Sync)
        {
            return SiteQuery.Where(_store.Voters, x => new VoterT { VoterK = x.VoterK, Email = x.Email }, new[] { filter })
                .Select(x => SiteQuery.Copy(x) with
                {
                    Visits = _store.Visits.Where(v => v.VoterK == x.VoterK && visitFilter(v))
                        .OrderBy(v => v.TimeStamp)
                        .Select(SiteQuery.Copy)
                        .ToList()
                })
                .ToList();
        }
    }
}

public class VisitRepository : IVisitRepository
{
    private readonly DataStore _store;

    public VisitRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>Adds the visit (a key of 0 gets the next free key, set on the given model) or
    /// replaces the visit with its key.</summary>
    public Task<int> UpsertAsync(VisitModel visit)
    {
        ArgumentNullException.ThrowIfNull(visit);
        lock (_store.Sync)
        {
            if (visit.VisitK == 0)
            {
                visit.VisitK = DataStore.NextKey(_store.Visits, x => x.VisitK);
            }

            var index = _store.Visits.FindIndex(x => x.VisitK == visit.VisitK);
            if (index >= 0)
            {
                _store.Visits[index] = SiteQuery.Copy(visit);
            }
            else
            {
                _store.Visits.Add(SiteQuery.Copy(visit));
            }

            return Task.FromResult(visit.VisitK);
        }
    }

    /// <summary>Records a page viewed during a visit; returns how many pages that visit has
    /// viewed.</summary>
    public Task<int> InsertAsync(VisitPageModel visitPage)
    {
        ArgumentNullException.ThrowIfNull(visitPage);
        lock (_store.Sync)
        {
            _store.VisitPages.Add(SiteQuery.Copy(visitPage));
            return Task.FromResult(_store.VisitPages.Count(x => x.VisitK == visitPage.VisitK));
        }
    }

    /// <summary>Records a race viewed during a visit; returns how many races that visit has
    /// viewed.</summary>
    public Task<int> InsertAsync(VisitRaceModel visitRace)
    {
        ArgumentNullException.ThrowIfNull(visitRace);
        lock (_store.Sync)
        {
            _store.VisitRaces.Add(SiteQuery.Copy(visitRace));
            return Task.FromResult(_store.VisitRaces.Count(x => x.VisitK == visitRace.VisitK));
        }
    }
}

public class VisitContactRepository : IVisitContactRepository
{
    private readonly DataStore _store;

    public VisitContactRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>Adds the contact, or replaces the one of the same visit, kind and email (in any
    /// case); returns the visit's key.</summary>
    public Task<int> UpsertAsync(VisitContactModel visitContact)
    {
        ArgumentNullException.ThrowIfNull(visitContact);
        lock (_store.Sync)
        {
            var index = _store.VisitContacts.FindIndex(x => x.VisitK == visitContact.VisitK
                                                            && string.Equals(x.ContactType, visitContact.ContactType, StringComparison.OrdinalIgnoreCase)
                                                            && string.Equals(x.Email, visitContact.Email, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                _store.VisitContacts[index] = SiteQuery.Copy(visitContact);
            }
            else
            {
                _store.VisitContacts.Add(SiteQuery.Copy(visitContact));
            }

            return Task.FromResult(visitContact.VisitK);
        }
    }
}
