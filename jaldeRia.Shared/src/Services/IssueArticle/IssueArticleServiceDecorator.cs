/*
 * Wraps another IIssueArticleService with a read-through distributed cache. Each call may first
 * evict its cache entry, then reads the entry, and only on a miss asks the inner service and
 * stores the result. The request's ClearCache flag is consumed and reset to false before the inner
 * call, so both the inner service and the caller's request object see false afterwards. Both
 * methods log entry and exit at trace level, log cache hits and misses at debug level, and log and
 * then rethrow any exception.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Security.Principal;
using System.Threading.Tasks;

namespace jaldeRia.Shared.Services.IssueArticle
{
    public class IssueArticleServiceDecorator : IIssueArticleService
    {
        IIssueArticleService _issueArticleService;
        IAppSettings _appSettings;
        ILogger<IssueArticleService> _logger;
        /// <summary>
        /// Holds the article list under one fixed key and each single article under a key derived
        /// from its id.
        /// </summary>
        IDistributedCache _cache;

        public IssueArticleServiceDecorator(IIssueArticleService _issueArticleService, IAppSettings _appSettings, ILogger<IssueArticleService> _logger, IDistributedCache _cache)
        {
            this._issueArticleService = _issueArticleService;
            this._appSettings = _appSettings;
            this._logger = _logger;
            this._cache = _cache;
        }

        public async Task<IEnumerable<IssueArticleModel>> GetIssueArticlesAsync(GetIssueArticleRequest request)
        {
            using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetIssueArticlesAsync), request);

            try
            {
                // The flag is read before it is cleared; swapping these two lines would mean the
                // entry is never evicted.
                var getExpired = request.ClearCache;
                request.ClearCache = false;

                // Passed to SetRecordAsync as a 24-hour absolute lifetime and a 60-minute sliding
                // window.
                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // One fixed key serves every list request, so requests that differ in other fields
                // share a single cached list.
                string key = $"IssueArticles";
                // The instance-prefixed key appears only in log messages; lookups, stores and
                // removals all use the bare key.
                var instanceKey = $"{_appSettings.InstanceName}{key}";

                if (getExpired)
                {
                    _logger.LogDebug("Cache:IssueArticles: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                    _cache.Remove(key);
                }

                var result = await _cache.GetRecordAsync<IEnumerable<IssueArticleModel>>(key);
               
                if (result is null)
                {
                    _logger.LogDebug("Cache:IssueArticles: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                    // The inner call receives the request with ClearCache already false, and
                    // whatever it returns is stored, including an empty list.
                    result = await _issueArticleService.GetIssueArticlesAsync(request);

                    await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow, slidingExpiration);
                }
                else
                {

                    _logger.LogDebug("Cache:IssueArticles: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                }

                return result;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "IssueArticles: An error occurred while fetching data for request = [{@Request}].", request);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }


        public async Task<IssueArticleModel> GetIssueArticleAsync(GetIssueArticleRequest request)
        {
            using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetIssueArticleAsync), request);

            try
            {
                var getExpired = request.ClearCache;
                request.ClearCache = false;

                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // The per-article key is built from the id's text, and a null IssueArticleK
                // becomes an empty string here.
                string key = DistributedCacheKeys.GetInsightArticleKey(request.IssueArticleK.ToString());
                var instanceKey = $"{_appSettings.InstanceName}{key}"; ;

                if (getExpired)
                {
                    _logger.LogDebug("Cache:IssueArticle: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                    _cache.Remove(key);
                }

                var result = await _cache.GetRecordAsync<IssueArticleModel>(key);
               
                if (result is null)
                {
                    _logger.LogDebug("Cache:IssueArticle: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                    result = await _issueArticleService.GetIssueArticleAsync(request);

                    await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow, slidingExpiration);
                }
                else
                {

                    _logger.LogDebug("Cache:IssueArticle: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                }

                return result;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "IssueArticle: An error occurred while fetching data for request = [{@Request}].", request);
                throw;
            }
        }
    }


}
