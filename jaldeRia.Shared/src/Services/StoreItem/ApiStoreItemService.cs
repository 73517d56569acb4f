using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.StoreItem;
/// <summary>
/// Failures come back as an empty list or an empty model, never as an exception.
/// </summary>
public class ApiStoreItemService : IApiStoreItemService
{
    private readonly IIVG_ApiService _apiService;

    public ApiStoreItemService(IIVG_ApiService apiService)
    {
        _apiService = apiService;
    }

    /// <summary>
    /// Gets all the store items
    /// </summary>
    /// <returns></returns>
    public async Task<IEnumerable<StoreItemModel>> GetListAsync(GetStoreItemRequest request)
    {
        var url = "api/store-item/";
        IVG_EntityResponse<IEnumerable<StoreItemModel>> response = await _apiService.GetListAsync<StoreItemModel>(url);
        if (response.HttpResponse != null && response.HttpResponse.IsSuccessStatusCode && response.Data != null)
        {
            return response.Data;
        }
        return new List<StoreItemModel>();
    }

    /// <summary>
    /// Gets a particular store item
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    public async Task<StoreItemModel> GetAsync(GetStoreItemRequest request)
    {
        // A null StoreItemK produces a URL ending in "/" with no key, and the call falls back to
        // an empty model when it does not succeed.
        var url = $"api/store-item/{request.StoreItemK}";
        IVG_EntityResponse<StoreItemModel> response = await _apiService.GetAsync<StoreItemModel>(url);
        if (response.HttpResponse != null && response.HttpResponse.IsSuccessStatusCode && response.Data != null)
        {
            return response.Data;
        }
        return new StoreItemModel();
    }
}
