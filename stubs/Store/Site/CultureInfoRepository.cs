// Stand-in for the maker's data library (IVG.Data.Repositories.VG): the cultures the site can be
// read in, read from the in-memory store.

using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public interface ICultureInfoRepository
{
    /// <summary>Every culture the site can be read in, English first.</summary>
    Task<IEnumerable<CultureInfoModel>> GetAsync();
}

public class CultureInfoRepository : ICultureInfoRepository
{
    private readonly DataStore _store;

    public CultureInfoRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<CultureInfoModel>> GetAsync()
    {
        lock (_store.Sync)
        {
            var rows = _store.Cultures
                .OrderBy(x => string.Equals(x.CultureInfoK, "en-US", StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .ThenBy(x => x.CultureInfoK, StringComparer.OrdinalIgnoreCase)
                .Select(SiteQuery.Copy)
                .ToList();
            return Task.FromResult<IEnumerable<CultureInfoModel>>(rows);
        }
    }
}
