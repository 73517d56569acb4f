/*
 * Generic delete, get, list and post calls that take an endpoint string and wrap each result in
 * IVG_EntityResponse. PostAsync has forms with and without a body.
 */
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services;

public interface IIVG_ApiService
{
    Task<IVG_EntityResponse<T>> DeleteAsync<T>(string endpoint);
    Task<IVG_EntityResponse<T>> GetAsync<T>(string endpoint, string parameters = "");
    Task<IVG_EntityResponse<IEnumerable<T>>> GetListAsync<T>(string endpoint, string parameters = "");
    Task<IVG_EntityResponse<T>> PostAsync<T>(string endpoint);
    Task<IVG_EntityResponse<T>> PostAsync<T>(string endpoint, object body);
}
