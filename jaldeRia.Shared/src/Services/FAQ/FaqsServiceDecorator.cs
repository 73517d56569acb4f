/*
 * Wraps another IFaqsService with a read-through distributed cache. Each method builds a key and,
 * when ClearCache was set, removes that key. It then reads the cache and, on a miss, calls the
 * inner service and stores its result with a 24-hour absolute and 60-minute sliding expiration.
 * Before that, ClearCache on the caller's request object is set back to false. Errors are logged
 * with the request and rethrown unchanged. The key with InstanceName in front appears only in log
 * messages; the cache calls themselves use the bare key.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using Microsoft.Extensions.Logging;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.FAQ;

public partial class FaqsServiceDecorator
{
    /// <summary>
    /// Only unfiltered pages are cached, one entry per page, page size and culture; a request with
    /// tags or search text always goes to the inner service.
    /// </summary>
    public async Task<PagedResults<QuestionAnswerModel>> QueryFaqs(GetFaqsRequest request)
    {
        // Held in a using declaration so it is disposed when the method returns or throws.
        using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(QueryFaqs), new object[] { request });
        try
        {
            // Search must not be null here, because its Length is read directly. The default empty
            // string passes this test.
            if (request.TagKs.Any() || request.Search.Length > 0)
            {
                // Don't cache FAQs with tags or search.
                _logger.LogDebug("Cache:FAQs: The cache is not being used for the request of [{@Request}].", request);
                // On this path ClearCache is not reset, so the inner service receives the flag as
                // the caller set it.
                return await _service.QueryFaqs(request);
            }

            // Remove the ClearCache flag from the request to avoid cache key issues.
            bool clearCache = request.ClearCache;
            // This changes the caller's own object. The inner service, and the caller after the
            // call, see ClearCache as false.
            request.ClearCache = false;

            // On a miss both spans are passed to SetRecordAsync together with the fetched result.
            var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
            var slidingExpiration = TimeSpan.FromMinutes(60);

            // The key holds the page number, the page size and the culture, since each of them
            // changes which entries the page holds.
            string key = $"FAQ:Page:{request.Page}:{request.PageSize}:{request.CultureInfoK}";
            // For example, Page 2, PageSize 9 and en-US give the key "FAQ:Page:2:9:en-US". The
            // prefixed form is built for the log lines only.
            string instanceKey = _appSettings.InstanceName + key;

            if(clearCache)
            {
                _logger.LogDebug("Cache:FAQs: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                // Remove is the synchronous cache call and completes before the read below. As a
                // result, a cleared request always falls through to the inner service.
                _cache.Remove(key);
            }
            
            // A null result is treated as a miss.
            var results = await _cache.GetRecordAsync<PagedResults<QuestionAnswerModel>>(key);
            if (results == null)
            {
                _logger.LogDebug("Cache:FAQs: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                results = await _service.QueryFaqs(request);
                // The freshly fetched page is written back, so the next unfiltered request for the
                // same page, size and culture is served from the cache.
                await _cache.SetRecordAsync(key, results, absoluteExpirationRelativeToNow, slidingExpiration);
            }
            else
            {
                _logger.LogDebug("Cache:FAQs: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
            }
            return results;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "FAQs: An error occurred while fetching data for request = [{@Request}].", request);
            // A bare throw keeps the original exception and stack trace for the caller after
            // logging.
            throw;
        }
    }

    /// <summary>
    /// There is no filter bypass here. Every request is cached under a key derived from FaqId
    /// alone.
    /// </summary>
    public async Task<QuestionAnswerModel?> GetFaq(GetFaqRequest request)
    {
        using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetFaq), new object[] { request });
        try
        {
            // Remove the ClearCache flag from the request to avoid cache key issues.
            bool clearCache = request.ClearCache;
            request.ClearCache = false;

            var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
            var slidingExpiration = TimeSpan.FromMinutes(60);

            // The key depends only on FaqId, so the same id shares one cache entry for all
            // callers.
            string key = DistributedCacheKeys.GetFAQKey(request.FaqId);
            string instanceKey = _appSettings.InstanceName + key;

            if(clearCache)
            {
                _logger.LogDebug("Cache:FAQ: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                _cache.Remove(key);
            }
            
            // A null result is treated as a miss, the same as in QueryFaqs.
            var results = await _cache.GetRecordAsync<QuestionAnswerModel>(key);
            if (results == null)
            {
                _logger.LogDebug("Cache:FAQ: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                results = await _service.GetFaq(request);
                await _cache.SetRecordAsync(key, results, absoluteExpirationRelativeToNow, slidingExpiration);
            }
            else
            {
                _logger.LogDebug("Cache:FAQ: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
            }
            return results;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "FAQ: An error occurred while fetching data for request = [{@Request}].", request);
            throw;
        }
    }

    /// <summary>
    /// The tag list uses one fixed key. All callers share a single entry, and a ClearCache from any
    /// one of them refreshes it for everyone.
    /// </summary>
    public async Task<IEnumerable<QuestionAnswerTagModel>> GetFilterableTags(GetFaqTagsRequest request)
    {
        using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetFilterableTags), new object[] { request });
        try
        {
            // Remove the ClearCache flag from the request to avoid cache key issues.
            bool clearCache = request.ClearCache;
            request.ClearCache = false;

            var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
            var slidingExpiration = TimeSpan.FromMinutes(60);

            string key = "FaqFilterableTags";
            string instanceKey = _appSettings.InstanceName + key;

            if(clearCache)
            {
                _logger.LogDebug("Cache:FaqFilterableTags: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                _cache.Remove(key);
            }

            // Same read-through pattern: a miss fetches the tags from the inner service and stores
            // them under the fixed key.
            var results = await _cache.GetRecordAsync<IEnumerable<QuestionAnswerTagModel>>(key);
            if (results == null)
            {
                _logger.LogDebug("Cache:FaqFilterableTags: Data was NOT in cache for the key [{key}] and request of [{@Request}].", instanceKey, request);
                results = await _service.GetFilterableTags(request);
                await _cache.SetRecordAsync(key, results, absoluteExpirationRelativeToNow, slidingExpiration);
            }
            else
            {
                _logger.LogDebug("Cache:FaqFilterableTags: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
            }
            return results;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "FaqFilterableTags: An error occurred while fetching data for request = [{@Request}].", request);
            throw;
        }
    }
}
