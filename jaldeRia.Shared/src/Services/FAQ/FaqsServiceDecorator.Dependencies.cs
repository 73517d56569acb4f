/*
 * Holds the inner FAQ service, the app settings, the logger and the distributed cache used by the
 * decorator's caching methods. The constructor stores them without checking for null.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Shared.Services.FAQ;

public partial class FaqsServiceDecorator : IFaqsService
{
	/// <summary>
	/// The wrapped service, called only when the cache misses or the request bypasses the cache.
	/// </summary>
	private IFaqsService _service;
	private jaldeRia.Shared.Utilities.IAppSettings _appSettings;
	private ILogger<IFaqsService> _logger;
	private IDistributedCache _cache;
	public FaqsServiceDecorator(IFaqsService _service, jaldeRia.Shared.Utilities.IAppSettings _appSettings, ILogger<IFaqsService> _logger, IDistributedCache _cache)
	{
        this._service = _service;
		this._appSettings = _appSettings;
        this._logger = _logger;
        this._cache = _cache;
    }
}
