// Stand-in for the maker's data library: the items offered in the store, read from the in-memory
// store.

using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public interface IStoreItemRepository
{
    /// <summary>All store items in their display order.</summary>
    Task<IEnumerable<StoreItemModel>> GetAsync();

    /// <summary>The item with the key; null when there is none.</summary>
    Task<StoreItemModel?> GetByIDAsync(int storeItemK);
}

public class StoreItemRepository : IStoreItemRepository
{
    private readonly DataStore _store;

    public StoreItemRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<StoreItemModel>> GetAsync()
    {
        lock (_store.Sync)
        {
            var rows = _store.StoreItems.OrderBy(x => x.SortOrder).ThenBy(x => x.StoreItemK).Select(SiteQuery.Copy).ToList();
            return Task.FromResult<IEnumerable<StoreItemModel>>(rows);
        }
    }

    public Task<StoreItemModel?> GetByIDAsync(int storeItemK)
    {
        lock (_store.Sync)
        {
            var row = _store.StoreItems.FirstOrDefault(x => x.StoreItemK == storeItemK);
            return Task.FromResult(row == null ? null : SiteQuery.Copy(row));
        }
    }
}
