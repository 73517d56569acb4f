/*
 * Wraps another IStatsService with trace logging, error logging and a one-day cache keyed on the
 * request. On a cache miss it calls the wrapped service and stores the result. On a hit it returns
 * the stored result without calling the inner service.
 */
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Cache;
using jaldeRia.Shared.Utilities;
using LazyCache;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaldeRia.Shared.Services.Stats
{
    public class StatsServiceDecorator : IStatsService
    {
        private IStatsService _statsService;
        private ILogger<IStatsService> _logger;
        private IClearableLazyCache _cache;
        public StatsServiceDecorator(IStatsService _statsService, ILogger<IStatsService> _logger, IClearableLazyCache _cache)
        {
            this._statsService = _statsService;
            this._logger = _logger;
            this._cache = _cache;
        }

        public async Task<IEnumerable<IVG_ResearchStats>> GetResearchStats(QueryResearchStatsRequest request)
        {
            // The using declaration keeps the disposable until the method exits, so it is disposed
            // on every exit, including when an exception is rethrown.
            using var _ = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetResearchStats), request);

            try
            {
                var key = CacheUtil.MakeCacheKey(this, nameof(GetResearchStats), request);

                IEnumerable<IVG_ResearchStats> results = await _cache.GetOrAddAsync(key, () =>
                {
                    _logger.LogDebug("Stats data was not in cache.  Fetching and inserting into cache");
                    return _statsService.GetResearchStats(request);
                }, DateTimeOffset.Now.AddDays(1));

                return results;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "An error occurred while fetching and stats data");
                // throw; rethrows the original exception with its stack trace after it has been
                // logged.
                throw;
            }
        }
    }
}
