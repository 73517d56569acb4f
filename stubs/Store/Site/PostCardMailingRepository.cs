// Stand-in for the maker's data library (IVG.Data.Repositories.VG.PostCardMailingRepository): the
// postcard designs with their landing pages, and the addresses postcards were mailed to, read from
// the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class PostCardMailingRepository : IPostCardMailingRepository
{
    private readonly DataStore _store;

    public PostCardMailingRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<PostCardCreativeModel>> GetAsync(List<Expression<Func<PostCardCreativeT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.PostCardCreatives, row => new PostCardCreativeT
                {
                    PostCardCreativeK = row.PostCardCreativeK,
                    IsActive = row.IsActive,
                    PostcardPagenamKNavigation = new PostcardPagenamT { Text = row.PageName },
                }, filters)
                .Select(x => new PostCardCreativeModel
                {
                    PostCardCreativeK = x.PostCardCreativeK,
                    PageName = x.PageName,
                    CreatedDateTime = x.CreatedDateTime,
                    PostCardLandingPage = SiteQuery.Copy(x.PostCardLandingPage),
                })
                .ToList();
            return Task.FromResult<IEnumerable<PostCardCreativeModel>>(rows);
        }
    }

    public Task<IEnumerable<PostCardMailingAddressModel>> GetAsync(List<Expression<Func<PostCardMailingAddressT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.PostCardMailingAddresses,
                    row => new PostCardMailingAddressT { PostCardMailingAddressK = row.PostCardMailingAddressK }, filters)
                .Select(SiteQuery.Copy)
                .ToList();
            return Task.FromResult<IEnumerable<PostCardMailingAddressModel>>(rows);
        }
    }
}
