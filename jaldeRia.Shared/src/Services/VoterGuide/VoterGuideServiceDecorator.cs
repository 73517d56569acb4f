/*
 * Wraps another TordeVikService instance and adds trace logging, error logging and, for race
 * candidates, a distributed cache in front of the inner call. GetVoterGuide and GetRaceCandidates
 * log any exception with the request and rethrow it, so callers see the same failure the inner
 * service raised. GetRaceCandidates reads the cache first and calls the inner service only on a
 * miss, then stores the result; a request with ClearCache set removes the entry before the read,
 * which forces a fresh load. UpdateVoter passes straight through with no logging or caching.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Voter.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
 
namespace jaldeRia.Shared.Services.VoterGuide;
 
/// <summary>
/// The VoterGuide Service Decorator.
/// Decorates the VoterGuide Service with Logging Etc.
/// </summary>
 
internal class VoterGuideServiceDecorator : TordeVikService
{
    private readonly TordeVikService innerVoterGuideService;
    private readonly IAppSettings appSettings;
    private readonly ILogger<TordeVikService> logger;
    private readonly IDistributedCache cache;
 
    public VoterGuideServiceDecorator(TordeVikService _voterGuideService, IAppSettings _appSettings, ILogger<TordeVikService> _logger, IDistributedCache _cache)
    {
        innerVoterGuideService = _voterGuideService;
        appSettings = _appSettings;
        logger = _logger;
        cache = _cache;
    }
 
    public async Task<VoterGuideModel> GetVoterGuide(VoterGuideRequestModel request)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(GetVoterGuide), request);
        try
        {
            return await innerVoterGuideService
                .GetVoterGuide(request);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "VoterGuide: An error occurred while fetching data for request = [{@Request}].", request);
            // throw; rethrows the same exception and keeps its original stack trace.
            throw;
        }
    }
 
    public async Task<IEnumerable<IVG.Data.Records.VGFinal.VgFinalRaceCandidateRecord>> GetRaceCandidates(RaceCandidatesRequestModel request)
    {
        using var _ = logger.LogEntryExit(this, LogLevel.Trace, nameof(GetRaceCandidates), request);
        try
        {
            // ClearCache is copied and then cleared on the caller's own request object, so the
            // inner service, and anything else holding that request, sees false afterwards.
            var clearCache = request.ClearCache; 
            // because clear_cache is not part to the Key, we need to use a local var and reset it to false
            request.ClearCache = false;
 
            // The entry is stored with a 24-hour absolute limit and a 60-minute sliding window,
            // and both are passed to SetRecordAsync.
            var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
            var slidingExpiration = TimeSpan.FromMinutes(60);
            // The key is built only from ElecK, RaceK and PrimaryPartyK, so requests that differ
            // in other fields share one cache entry.
            string key = DistributedCacheKeys.GetRaceCandidatesForElecKRaceKKey(request.ElecK, request.RaceK, request.PrimaryPartyK);
            string instanceKey = $"{appSettings.InstanceName}{key}";
            if (clearCache)
            {
                logger.LogDebug("Cache:FinalRaceCandidate: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", key, request);
                cache.Remove(key);
            }
 
            var result = await cache.GetRecordAsync<IEnumerable<IVG.Data.Records.VGFinal.VgFinalRaceCandidateRecord>>(key);
            // A null read counts as a miss, and the freshly loaded result is written back under
            // the same key.
            if (result is null)
            {
                logger.LogDebug("Cache:FinalRaceCandidate: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", key, request);
                result = await innerVoterGuideService.GetRaceCandidates(request);
                await cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow, slidingExpiration);
            }
            else
            {
                logger.LogDebug("Cache:FinalRaceCandidate: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", key, request);
            }
            return result;
        }
        catch (Exception ex) 
        {
            logger.LogError(ex, "FinalRaceCanidate: An error occurred while fetching data for request = [{@Request}].", request);
            throw;
        }
    }
 
  
    public async Task<VoterResponseModel> UpdateVoter(UpdateVoterRequest request)
    {
        return await innerVoterGuideService.UpdateVoter(request);
    }
}
