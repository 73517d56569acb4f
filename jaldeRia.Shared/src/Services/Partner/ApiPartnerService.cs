/*
 * Fetches partner records through the shared API client by POSTing each request to an API route. A
 * failed call, a missing HTTP response or null data becomes an empty result. Callers therefore get
 * an empty list or a blank PartnerModel rather than null or an exception.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;


namespace jaldeRia.Shared.Services.Partner
{
    public class ApiPartnerService : IApiPartnerService
    {
        private IIVG_ApiService _apiService;
        public ApiPartnerService(IIVG_ApiService apiService)
        {
            _apiService = apiService;
        }

        public async Task<IEnumerable<PartnerModel>> GetActivePartners(GetPartnersRequest request)
        {
            var response = await _apiService.PostAsync<IEnumerable<PartnerModel>>("api/partner", request);

            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }

            return new List<PartnerModel>();
        }
        public async Task<PartnerModel> GetPartner(GetPartnerRequest request)
        {
            // The route is built from the partner key, and the full request, including ClearCache,
            // is still posted as the body.
            var route = ApiRoute.GetPartner(request.PartnerK);
            var response = await _apiService.PostAsync<PartnerModel>(route, request);

            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }

            // A blank model here means either no such partner or a failed call, and the caller
            // cannot tell the two apart.
            return new ();

        }
    }
}
