/*
 * Wraps another IApiCrmFormService with a one-day cache keyed on this decorator, the method name
 * and the request. Entry and exit are logged, failures are logged and rethrown, and results with
 * no Title are dropped from the cache again.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Services.Cache;
using jaldeRia.Shared.Utilities;
using LazyCache;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Shared.Services.CrmForm;

public class ApiCrmFormServiceDecorator : IApiCrmFormService
{
	private readonly IApiCrmFormService _apiCrmFormService;
	private readonly ILogger _logger;
	private readonly IClearableLazyCache _clearableLazyCache;

	public ApiCrmFormServiceDecorator(IApiCrmFormService _service, ILogger _logger, IClearableLazyCache _cache)
	{
		_apiCrmFormService = _service;
		this._logger = _logger;
		_clearableLazyCache = _cache;
	}

	public async Task<CrmFormModel> QueryCrmFormAsync(GetCrmFormRequest request)
	{
		using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(QueryCrmFormAsync), request);

		try
		{
			var cacheKey = CacheUtil.MakeCacheKey(this, nameof(QueryCrmFormAsync), request);

			// The lambda runs only on a miss, and its result is stored with an expiry one day from
			// now.
			var result = await _clearableLazyCache.GetOrAddAsync(cacheKey, () =>
			{
				_logger.LogDebug("Issue Article data was not in cache.  Fetching and inserting into cache");
				return _apiCrmFormService.QueryCrmFormAsync(request);

			}, DateTimeOffset.Now.AddDays(1));

			// The empty model that a failed call or a missing form gives is not kept, so the next
			// request asks again.
			if (string.IsNullOrEmpty(result.Title))
			{
				// Removal does not change the result: the caller still gets the untitled model.
				_clearableLazyCache.Remove(cacheKey);
			}

			return result;
		}
		catch (Exception e)
		{
			_logger.LogError(e, "An error occurred while fetching Issue Articles");
			throw;
		}

	}
	
}
