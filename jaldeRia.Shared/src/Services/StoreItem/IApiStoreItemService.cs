/*
 * One request type drives both a single nullable StoreItemModel fetch and a nullable list fetch.
 */
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.StoreItem;

public interface IApiStoreItemService
{
    Task<StoreItemModel?> GetAsync(GetStoreItemRequest request);
    Task<IEnumerable<StoreItemModel>?> GetListAsync(GetStoreItemRequest request);
}
