// Stand-in for the maker's data library (IVG.Data.Repositories.VG.PartnerRepository): the partner
// organisations, their levels and the candidates they endorse, read from the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class PartnerRepository : IPartnerRepository
{
    private readonly DataStore _store;

    public PartnerRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The matching partners by name, each with its level.</summary>
    public Task<IEnumerable<PartnerModel>> GetAsync(Expression<Func<PartnerT, bool>> filter, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.Partners, ToEntity, new[] { filter })
                .OrderBy(x => x.Text, StringComparer.OrdinalIgnoreCase)
                .Select(ToModel)
                .ToList();
            return Task.FromResult<IEnumerable<PartnerModel>>(rows);
        }
    }

    /// <summary>The endorsed candidates' keys; none for an unknown partner. Keys compare without
    /// regard to case.</summary>
    public Task<List<int>> GetEndorsedCanKs(string partnerK)
    {
        lock (_store.Sync)
        {
            var row = _store.Partners.FirstOrDefault(x => string.Equals(x.PartnerK, partnerK?.Trim(), StringComparison.OrdinalIgnoreCase));
            return Task.FromResult(row?.EndorsedCanKs.Distinct().ToList() ?? new List<int>());
        }
    }

    private static PartnerT ToEntity(PartnerRow row) => new()
    {
        PartnerK = row.PartnerK,
        StateK = row.StateK,
        PartnerTypeK = row.PartnerTypeK,
        IsActive = row.IsActive,
    };

    private PartnerModel ToModel(PartnerRow row)
    {
        var type = _store.PartnerTypes.FirstOrDefault(x => x.PartnerTypeK == row.PartnerTypeK);
        return new PartnerModel
        {
            PartnerK = row.PartnerK,
            Text = row.Text,
            HomeUrl = row.HomeUrl,
            PartnerBlurb = row.PartnerBlurb,
            PartnerTypeK = row.PartnerTypeK,
            PartnerType = type == null ? new PartnerTypeModel { PartnerTypeK = row.PartnerTypeK } : SiteQuery.Copy(type),
            IsActive = row.IsActive,
        };
    }
}
