/*
 * Implements IVoterService by calling voter HTTP endpoints through IIVG_ApiService, with a
 * Trace-level entry/exit log scope held around each call. A method returns the response data only
 * when the HTTP status is a success. Otherwise it throws a general Exception. CreateOrGetVoter
 * also requires non-null data and retries once with VoterK reset to 0.
 */
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Voter.Models;
using jaldeRia.Shared.Utilities;

using Microsoft.Extensions.Logging;

namespace jaldeRia.Shared.Services.Voter;

public class ApiVoterService : IVoterService
{
    private readonly ILogger<ApiVoterService> _logger;
    private readonly IIVG_ApiService _apiService;

    public ApiVoterService(ILogger<ApiVoterService> logger, IIVG_ApiService apiService)
    {
        _logger = logger;
        _apiService = apiService;
    }

    public async Task<VoterResponseModel> CreateOrGetVoter(VoterRequestModel request)
    {
        using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(CreateOrGetVoter), new object[] { request });

        // A null VoterK becomes 0 here, so such a request posts to the same route the retry below
        // uses.
        string url = $"{ApiRoute.GetVoterK(request.VoterK.GetValueOrDefault())}";

        var apiResponse
            = await _apiService.PostAsync<VoterResponseModel>(url, request);

        // The `?. == true` form treats a missing HttpResponse the same as a failed status.
        if (apiResponse.HttpResponse?.IsSuccessStatusCode == true &&
            apiResponse.Data is not null)
        {
            return apiResponse.Data;
        }

        /* Retry once if failure */
        if (request.RetryCount == 0) 
        {
            // On the first failure RetryCount goes 0→1 and VoterK is set to 0 on the caller's own
            // request object, then the method calls itself. If that second call also fails,
            // RetryCount is 1, so it throws instead of recursing again.
            string msg = $"The API call to get the VoterModel failed for voterK:{request.VoterK}";
            _logger.LogDebug(msg);
            request.RetryCount++;
            request.VoterK = 0;
            return await CreateOrGetVoter(request);
        }

        throw new Exception("Could not successfully get Voter");
    }

    public async Task<VoterResponseModel> GetVoter(int voterK)
    {
        using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetVoter), new object[] { voterK });

        string url = $"{ApiRoute.GetVoterK(voterK)}";

        var apiResponse
            = await _apiService.GetAsync<VoterResponseModel>(url, voterK.ToString());

        if (apiResponse.HttpResponse?.IsSuccessStatusCode == true &&
            apiResponse.Data is not null)
        {
            return apiResponse.Data;
        }

        throw new Exception("Could not successfully get Voter");
    }

    public async Task<VoterResponseModel> UpsertVoter(VoterRequestModel voter)
    {
        using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(UpsertVoter), new object[] { voter });

        string url = $"api/voter";

        var apiResponse = await _apiService.PostAsync<VoterResponseModel>(url, voter);

        // Only the status is checked here, so a successful response returns Data as it is, even
        // when it is null.
        if (apiResponse.HttpResponse?.IsSuccessStatusCode == true)
        {
            return apiResponse.Data;
        }

        throw new Exception("Could not successfully update Voter");
    }
}
