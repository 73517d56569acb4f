// Stand-in for the maker's data library (IVG.Data.Repositories.VG.VoterWebContentRepository): the
// texts of the site's pages and components, read from the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class VoterWebContentRepository : IVoterWebContentRepository
{
    private readonly DataStore _store;

    public VoterWebContentRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<VoterWebContentKeyValuePairN>> GetAsync(List<Expression<Func<VoterWebContentKeyValuePairN, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.VoterWebContents, row => row, filters);
            return Task.FromResult<IEnumerable<VoterWebContentKeyValuePairN>>(rows.Select(SiteQuery.Copy).ToList());
        }
    }
}
