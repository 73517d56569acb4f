/*
 * Loads postcard creatives and mailing addresses from the API by POSTing the request to fixed
 * routes. A non-success status, a missing HTTP response or null data all yield a new,
 * default-constructed model. Callers therefore receive an object rather than null or an exception,
 * and must check its contents to detect a failure.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
namespace jaldeRia.Shared.Services.PostcardMailing
{

    public class ApiPostcardMailingService : IApiPostcardMailingService
    {
        private readonly IIVG_ApiService _apiService;
        private readonly ILogger<ApiPostcardMailingService> _logger;

        public ApiPostcardMailingService(IIVG_ApiService apiService, ILogger<ApiPostcardMailingService> logger)
        {
            _apiService = apiService;
            _logger = logger;
        }

        public async Task<PostCardCreativeModel> GetCreative(PostcardCreativeRequest request)
        {
            // Logs at Information level, with the request serialized to JSON.
            _logger.LogEntryExit(LogLevel.Information, null, request.ToJson());

            var response = await _apiService.PostAsync<PostCardCreativeModel>("api/postcard-creative", request);

            if ( (response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null )
            {
                return response.Data;
            }

            // A blank creative means either no match or a failed call; the two cannot be told
            // apart.
            return new PostCardCreativeModel();

        }

        public async Task<PostCardMailingAddressModel> GetPostcardMailingAddress(PostcardMailingAddressRequest request)
        {
            _logger.LogEntryExit(LogLevel.Information, null, request.ToJson());

            var response = await _apiService.PostAsync<PostCardMailingAddressModel>("api/postcard-mailing", request);

            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }

            return new PostCardMailingAddressModel();

        }

    }

}
