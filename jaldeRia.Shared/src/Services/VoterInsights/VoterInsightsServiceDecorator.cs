using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
using jaldeRia.Shared.Utilities;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using Newtonsoft.Json;

namespace jaldeRia.Shared.Services.VoterInsights
{
    /// <summary>
    /// Wraps another IVoterInsightsService and adds a distributed cache in front of three of its
    /// queries; every other call goes straight to the wrapped instance.
    /// </summary>
    public class VoterInsightsServiceDecorator : IVoterInsightsService
    {
        private IVoterInsightsService _voterInsightsService;
        private readonly IAppSettings _appSettings;
        private readonly ILogger<IVoterInsightsService> _logger;
        private readonly IDistributedCache _cache;

        public VoterInsightsServiceDecorator(IVoterInsightsService _voterInsightsService, IAppSettings _appSettings, ILogger<IVoterInsightsService> _logger, IDistributedCache _cache)
        {
            this._voterInsightsService = _voterInsightsService;
            this._appSettings = _appSettings;
            this._logger = _logger;
            this._cache = _cache;
        }



        /// <summary>
        /// Only requests that include featured articles are cached, one entry per culture, so every
        /// caller asking for featured articles in a given culture shares the same page of results.
        /// </summary>
        public async Task<PagedResults<ArticleLiteModel>> QueryArticles(GetVoterInsightsRequest request)
        {
            using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(QueryArticles), request);
            try
            {
                # region  No Cache For None Featured Results

                // Non-featured queries always go to the wrapped service, so none of the cache
                // rules below apply to them.
                if (!request.IncludeFeatured)
                {
                    _logger.LogDebug("Cache:InsightArticles: The cache is not being used for the request of [{Request}].", request.ToJson());
                    return await _voterInsightsService.QueryArticles(request);
                }
                #endregion

                #region Adjust per Request

                // If ClearAndReloadCache is true, we need to remove the cache
                bool ClearAndReloadCache = request.ClearCache;
                // The flag is cleared on the shared request object before it is passed on, so the
                // wrapped service never sees the cache-clearing request. The caller's request
                // object stays changed after this call.
                request.ClearCache = false; // Reset the flag before passing the request on

                // An entry is dropped after 60 minutes without reads and never lives longer than
                // 24 hours, whatever the read pattern. For example, an entry read every 30 minutes
                // still expires 24 hours after it was written.
                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // Local Variables to make code more readable
                string key = $"FeaturedInsightArticles-{request.CultureInfoK}";

                // The instance-prefixed key is used only in log messages; reads, writes and
                // removals all use the bare key.
                string instanceKey = _appSettings.InstanceName + key;
                # endregion

                #region Process Results and Cache Rules



                // Removing the entry forces the lookup below to miss, so fresh results are fetched
                // and written back in the same call.
                if (ClearAndReloadCache)
                {
                    _logger.LogDebug("Cache:InsightArticles: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                    _cache.Remove(key); // Remove the key from cache if the ClearAndReloadCache is true, otherwise, do nothing, we'll just refresh the cache with the new results
                }

                // Get the results from cache
                var results = await _cache.GetRecordAsync<PagedResults<ArticleLiteModel>>(key);
                // If no results in cache, get the results from Real Source and add to cache
                if (results == null)
                {
                    _logger.LogDebug("Cache:InsightArticles: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                    results = await _voterInsightsService.QueryArticles(request);
                    // Whatever the wrapped service returns is stored, including an empty page.
                    await _cache.SetRecordAsync(key, results, absoluteExpirationRelativeToNow, slidingExpiration); // Add to cache
                }
                else
                {
                    _logger.LogDebug("Cache:InsightArticles: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                }

                return results;
                # endregion
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "InsightsArticles: An error occurred while fetching data for request = [{@Request}].", request);
                // The exception is logged here and still reaches the caller, so a cache or source
                // failure is never hidden behind a default value.
                throw; // Re-throw the exception so it can be handled by the caller
            }


        }

        /// <summary>
        /// Caches single articles per article id and culture with the same clear flag and expiry
        /// rules as the featured list.
        /// </summary>
        public async Task<ArticleModel?> GetArticle(GetVoterInsightArticleRequest request)
        {
            using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetArticle), request);
            try
            {
                #region Adjust per Request
                // If ClearAndReloadCache is true, we need to remove the cache
                bool ClearAndReloadCache = request.ClearCache;
                // As with the featured list, the wrapped service never receives the clear flag,
                // and the caller's request object stays changed.
                request.ClearCache = false; // Reset the flag before passing the request on

                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // Local Variables to make code more readable
                string key = $"{DistributedCacheKeys.GetInsightArticleKey(request.ArticleId)}-{request.CultureInfoK}";
                string instanceKey = _appSettings.InstanceName + key;
                # endregion

                #region Process Results and Cache Rules
                if (ClearAndReloadCache)
                {
                    _logger.LogDebug("Cache:InsightArticle: Key [{InstanceKey}] removed from Cache for a request of [{Request}].", instanceKey, request.ToJson());
                    _cache.Remove(key); // Remove the key from cache if the ClearAndReloadCache is true, otherwise, do nothing, we'll just refresh the cache with the new results
                }

                // Get the results from cache
                var results = await _cache.GetRecordAsync<ArticleModel>(key);
                // If no results in cache, get the results from Real Source and add to cache
                if (results == null)
                {
                    _logger.LogDebug("Cache:InsightArticle: Data was NOT in cache for the key [{InstanceKey}] and request of [{Request}].", instanceKey, request.ToJson());
                    // A null article is written to the cache as well. The read above treats a null
                    // result as a miss, so a missing article is fetched again on every call.
                    results = await _voterInsightsService.GetArticle(request);
                    await _cache.SetRecordAsync(key, results, absoluteExpirationRelativeToNow, slidingExpiration); // Add to cache
                }
                else
                {
                    _logger.LogDebug("Cache:InsightArticle: Using cached data for the key [{InstanceKey}] and request of [{Request}].", instanceKey, request.ToJson());
                }

                return results;
                # endregion
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "InsightArticle: An error occurred while fetching data for request = [{Request}].", request.ToJson());
                throw; // Re-throw the exception so it can be handled by the caller
            }
        }

        /// <summary>
        /// The tag list uses one key for all cultures, so the first culture to fill the cache is
        /// served to every culture until the entry expires or is cleared.
        /// </summary>
        public async Task<IEnumerable<ArticleTagModel>> GetArticleFilterableTags(GetArticleTagsRequest request)
        {
            using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetArticleFilterableTags), request);
            try
            {
                #region Adjust per Request
                // If ClearAndReloadCache is true, we need to remove the cache
                bool ClearAndReloadCache = request.ClearCache;
                request.ClearCache = false; // Reset the flag before passing the request on

                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // Local Variables to make code more readable
                string key = "InsightArticleFilterableTags"; // Note this doesn't take into account the culture
                string instanceKey = _appSettings.InstanceName + key;
                # endregion

                #region Process Results and Cache Rules
                if (ClearAndReloadCache)
                {
                    _logger.LogDebug("Cache:ArticleFilterableTags: Key [{InstanceKey}] removed from Cache for a request of [{Request}].", instanceKey, request.ToJson());
                    _cache.Remove(key); // Remove the key from cache if the ClearAndReloadCache is true, otherwise, do nothing, we'll just refresh the cache with the new results
                }

                // Get the results from cache
                var results = await _cache.GetRecordAsync<IEnumerable<ArticleTagModel>>(key);
                // If no results in cache, get the results from Real Source and add to cache
                if (results == null)
                {
                    _logger.LogDebug("Cache:ArticleFilterableTags: Data was NOT in cache for the key [{InstanceKey}] and request of [{Request}].", instanceKey, request.ToJson());
                    // Any filters carried in the request do not change the key, so the first
                    // result stored is returned for all later requests until it expires.
                    results = await _voterInsightsService.GetArticleFilterableTags(request);
                    await _cache.SetRecordAsync(key, results, absoluteExpirationRelativeToNow, slidingExpiration); // Add to cache
                }
                else
                {
                    _logger.LogDebug("Cache:ArticleFilterableTags: Using cached data for the key [{InstanceKey}] and request of [{Request}].", instanceKey, request.ToJson());
                }

                return results;
                # endregion
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ArticleFilterableTags: An error occurred while fetching data for request = [{Request}].", request.ToJson());
                throw; // Re-throw the exception so it can be handled by the caller
            }
        }
    }
}
