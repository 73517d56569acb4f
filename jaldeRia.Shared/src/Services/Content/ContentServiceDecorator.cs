/*
 * Puts a distributed cache in front of another IContentService. It builds a key from the component
 * and culture, and on request removes that entry first. It returns the cached dictionary when
 * present; otherwise it loads from the inner service and stores the result. Failures are logged
 * with the request as JSON and rethrown.
 */
using IVG.Data.Db.VG;
using IVG.Data.Libs.Extensions;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Shared.Services.Content;

public class ContentServiceDecorator : IContentService
{
	private readonly IContentService _contentService;
	private readonly IAppSettings _appSettings;
	private readonly ILogger<IContentService> _logger;
	private readonly IDistributedCache _cache;

	public ContentServiceDecorator(IContentService _contentService, IAppSettings _appSettings, ILogger<IContentService> _logger, IDistributedCache _cache)
	{
		this._contentService = _contentService;
		this._appSettings = _appSettings;
		this._logger = _logger;
		this._cache = _cache;
	}

	public async Task<Dictionary<string, string>> GetContents(ContentRequest request)
	{
		using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetContents), request);

		try
		{
			var clearCache = request.ClearCache;
			// The flag is reset on the caller's own request object. The inner service therefore
			// sees false, and reusing the same object later won't clear the cache again.
			request.ClearCache = false;

			// Passed to SetRecordAsync when a newly loaded dictionary is stored.
			TimeSpan absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
			var slidingExpiration = TimeSpan.FromMinutes(60);


			// Only the component and culture go into the key, so requests that differ in
			// ClearCache alone share one entry.
			var key = DistributedCacheKeys.GetVoterWebContentKey(request.ComponentK,request.CultureInfoK);
			
			// Used only in log messages; the cache calls below use key.
			var instanceKey = _appSettings.InstanceName + key;
			
			if (clearCache)
			{
				_logger.LogDebug("Cache:VoterWebContent: Key [{InstanceKey}] removed from Cache for a request of [{Request}].",instanceKey,
					request.ToJson());
				// Removal happens before the read, so the read below misses and the inner service
				// reloads.
				_cache.Remove(key);
			}

			var result = await _cache.GetRecordAsync<Dictionary<string,string>>(key);
			// A null from the cache is treated as a miss.
			if (result == null)
			{
				_logger.LogDebug("Cache:VoterWebContent: Data was NOT in cache for the key [{InstanceKey}] and request of [{Request}].",instanceKey,
					request.ToJson());

				result = await _contentService.GetContents(request);

				await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow, slidingExpiration);
			}
			else
			{
				_logger.LogDebug("Cache:VoterWebContent: Using cached data for the key [{InstanceKey}] and request of [{Request}].",instanceKey,
					request.ToJson());
			}

			return result;


		}
		catch (Exception e)
		{
			_logger.LogError(e, "VoterWebContent: An error occurred while fetching data for request = [{Request}].",request.ToJson());
			throw;
		}
	}
}
