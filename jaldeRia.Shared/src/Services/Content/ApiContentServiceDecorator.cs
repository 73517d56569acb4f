/*
 * Wraps another IApiContentService, caching each result in the clearable cache for one day. The
 * cache key is built from this decorator, the method name and the request. Entry and exit are
 * logged at Trace level, and failures are logged and rethrown.
 */
using jaldeRia.Shared.Services.Cache;
using jaldeRia.Shared.Utilities;
using LazyCache;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Shared.Services.Content;

public class ApiContentServiceDecorator : IApiContentService
{
	private readonly IApiContentService _apiContentService;
	private readonly Microsoft.Extensions.Logging.ILogger<IApiContentService> _logger;
	private readonly IClearableLazyCache _cache;

	public ApiContentServiceDecorator(IApiContentService apiContentService, Microsoft.Extensions.Logging.ILogger<IApiContentService> logger, IClearableLazyCache cache)
	{
		_apiContentService = apiContentService;
		_logger = logger;
		_cache = cache;
	}

	public async Task<T> GetContents<T>(ContentRequest contentRequest)
	{
		// The using declaration disposes the returned object when the method exits, whether it
		// returns or throws.
		using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetContents), contentRequest);

		try
		{
			var cacheKey = CacheUtil.MakeCacheKey(this, nameof(GetContents), contentRequest);

			// The lambda runs only when the key has no cached entry. Its result is stored with an
			// expiry one day from the time of this call.
			return await _cache.GetOrAddAsync(cacheKey, () =>
			{
				_logger.LogDebug("Data was not in cache.  Fetching and inserting into cache");
				return _apiContentService.GetContents<T>(contentRequest);

			}, DateTimeOffset.Now.AddDays(1));

		}
		catch (Exception e)
		{
			_logger.LogError(e, "An error occurred while fetching and creating content ");
			// A bare throw rethrows the original exception with its stack trace intact after
			// logging.
			throw;
		}
	}
}
