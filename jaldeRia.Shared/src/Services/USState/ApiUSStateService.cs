/*
 * Fetches one US state record from the remote API by its key, using a GET on the route ApiRoute
 * builds for that key. A success status with a non-null body returns the model; anything else,
 * including a null HttpResponse, throws a plain Exception with no error log.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Logging;
 
namespace jaldeRia.Shared.Services.USState;
 
public class ApiUSStateService : IApiUSStateService
{
    IIVG_ApiService apiService;
    private readonly ILogger<ApiUSStateService> logger;
 
    public ApiUSStateService(IIVG_ApiService _apiService, ILogger<ApiUSStateService> logger)
    {
        apiService = _apiService;
        this.logger = logger;
    }
 
    public async Task<USStateModel> Get(string statek)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(Get), statek);
        IVG_EntityResponse<USStateModel> response = await apiService.GetAsync<USStateModel>(ApiRoute.GetUSState(statek));
        if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data is not null)
        {
            return response.Data;
        }
 
        throw new Exception("Nothing was returned when attempting to get USState Data");
    }
}
