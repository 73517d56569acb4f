/*
 * Wraps another IPartnerService with a distributed cache and with entry/exit and error logging.
 * The partner list is stored under one fixed key, and each single partner under a key built from
 * its PartnerK. On a miss the wrapped service is called, and its result is stored with a 24-hour
 * absolute and a 60-minute sliding expiration. A ClearCache flag on the request removes the entry
 * before the lookup, which forces a reload. Endorsed candidate keys pass through uncached, and
 * errors are logged and rethrown unchanged.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Caching.Distributed;


namespace jaldeRia.Shared.Services.Partner
{
    internal class PartnerServiceDecorator : IPartnerService
    {
        private IPartnerService _partnerService;
        private IAppSettings _appSettings;
        private readonly Microsoft.Extensions.Logging.ILogger<IPartnerService> _logger;
        private readonly IDistributedCache _cache;

        public PartnerServiceDecorator(IPartnerService _partnerService, IAppSettings _appSettings, Microsoft.Extensions.Logging.ILogger<IPartnerService> _logger, IDistributedCache _cache)
        {
            this._partnerService = _partnerService;
            this._appSettings = _appSettings;
            this._logger = _logger;
            this._cache = _cache;
        }


        public async Task<IEnumerable<PartnerModel>> GetActivePartners(GetPartnersRequest request)
        {
            // The scope is disposed when the method returns, whether normally or by exception.
            using var _ = _logger.LogEntryExit();

            try
            {
                // The flag is read and then reset on the caller's own request object. As a result,
                // the wrapped service always sees ClearCache false, and the request logged below
                // shows false as well.
                var clearCache = request.ClearCache;

                request.ClearCache = false;

                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // One fixed key holds the list for every request, because the request carries
                // nothing else that could vary the result.
                var key = "Partners";
                // instanceKey adds the configured instance name as a prefix and is used only in
                // log messages; the cache calls take key.
                var instanceKey = _appSettings.InstanceName + key;

                if (clearCache)
                {
                    _logger.LogDebug("Cache:Partners: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                    _cache.Remove(key);
                }

                var result = await _cache.GetRecordAsync<IEnumerable<PartnerModel>>(key);

                // A miss, or an entry that was just cleared, loads from the wrapped service and
                // stores the result before returning it.
                if (result == null)
                {
                    _logger.LogDebug("Cache:Partners: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);

                    result = await _partnerService.GetActivePartners(request);

                    await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow, slidingExpiration);

                }
                else
                {
                    _logger.LogDebug("Cache:Partners: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Partners: An error occurred while fetching data for request = [{@Request}].", request.ToJson());
                // throw; rethrows the original exception with its stack trace intact.
                throw;
            }

        }

        public async Task<PartnerModel> GetPartner(GetPartnerRequest request)
        {
            using var _ = _logger.LogEntryExit();

            try
            {
                // Without a key there is nothing to build a cache key from, so the wrapped service
                // is called directly and nothing is cached.
                if (request.PartnerK.IsNullOrEmpty())
                {
                    _logger.LogDebug("Cache:Partner: The cache is not being used for the request of [{@Request}].", request);

                    return await _partnerService.GetPartner(request);
                }

                var clearCache = request.ClearCache;

                request.ClearCache = false;

                var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
                var slidingExpiration = TimeSpan.FromMinutes(60);

                // Each partner gets its own entry, so clearing one partner leaves the other
                // partners and the list still cached.
                var key = DistributedCacheKeys.GetPartnerKey(request.PartnerK!);
                var instanceKey = _appSettings.InstanceName + key;

                if (clearCache)
                {
                    _logger.LogDebug("Cache:Partner: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].", instanceKey, request);
                    _cache.Remove(key);
                }

                var result = await _cache.GetRecordAsync<PartnerModel>(key);

                if (result == null)
                {
                    _logger.LogDebug("Cache:Partner: Data was NOT in cache for the key [{key}] and request of [{@Request}].", instanceKey, request);

                    result = await _partnerService.GetPartner(request);

                    await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow, slidingExpiration);

                }
                else
                {
                    _logger.LogDebug("Cache:Partner: Using cached data for the key [{InstanceKey}] and request of [{@Request}].", instanceKey, request);
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Partner: An error occurred while fetching data for request = [{@Request}].", request);
                throw;
            }

        }

        /// <summary>
        /// Not cached: every call reaches the wrapped service.
        /// </summary>
        public async Task<List<int>> GetEndorsedCanKs(string partnerK)
        {
            return await _partnerService.GetEndorsedCanKs(partnerK);
        }
    }
}
