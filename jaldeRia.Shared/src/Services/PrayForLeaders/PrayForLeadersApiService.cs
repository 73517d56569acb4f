/*
 * Calls the API to subscribe and unsubscribe Pray for Leaders emails and to list the how-found
 * options. Unlike the partner and postcard API services, failures here throw a plain Exception
 * instead of returning an empty value.
 */
using IVG.Data.Models.PFL;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using IVG.Data.Models.VgCache;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.PrayForLeaders
{
    public class PrayForLeadersApiService : IPrayForLeadersApiService
    {
        private IIVG_ApiService _apiService;
        private ILogger<PrayForLeadersApiService> _logger;

         public PrayForLeadersApiService(IIVG_ApiService apiService, ILogger<PrayForLeadersApiService> logger)
        {
            _apiService = apiService;
            _logger = logger;
        }

        public async Task SubscribePfl(PrayForLeadersFormModel request)
        {
            _logger.LogEntryExit();

            var response = await _apiService.PostAsync<PflSubscriberModel>("api/pray-for-leader", request);

            // != true also catches a null HttpResponse, so a call with no response at all is
            // treated as a failure.
            if (response.HttpResponse?.IsSuccessStatusCode != true)
            {
                throw new Exception("An error occurred while subscribing for PFL");
            }

        }

        public async Task<string> UnsubscribePfl(string email)
        {
            _logger.LogEntryExit();

            // The route is built from the email address.
            var route = ApiRoute.GetPrayForLeaderEmail(email);
            var response = await _apiService.DeleteAsync<string>(route);

            if (response.HttpResponse?.IsSuccessStatusCode != true)
            {
                throw new Exception("An error occurred while unsubscribing for PFL");
            }

            // A successful delete with no data returns an empty string instead of null.
            return response.Data ?? "";

        }

        public async Task<IEnumerable<HowFoundModel>> GetHowFound()
        {
            var response = await _apiService.GetListAsync<HowFoundModel>("api/how-found", "");

            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }

            // Unlike the subscribe calls, a success status with null data also throws here.
            throw new Exception($"Nothing was returned when attempting to get USState Data");
        }
    }
}
