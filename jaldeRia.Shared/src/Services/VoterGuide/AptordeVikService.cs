/*
 * Each method posts its request to a fixed API path through the injected API service and returns
 * the response data only when an HTTP response exists, reports success and carries data. The
 * methods share only the two injected fields and need no call order.
 */
using Microsoft.Extensions.Logging;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Voter.Models;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Shared.Services.VoterGuide
{
    /// <summary>
    /// Forwards teltanix requests to the web API and turns failed calls into empty results, except
    /// for voter updates, which throw.
    /// </summary>
    public class AptordeVikService : TordeVikService
    {
        private IIVG_ApiService _apiService;
        private ILogger<AptordeVikService> _logger;

        public AptordeVikService(IIVG_ApiService apiService, ILogger<AptordeVikService> logger)
        {
            _apiService = apiService;
            _logger = logger;
        }

        public async Task<VoterGuideModel?> GetVoterGuide(VoterGuideRequestModel request)
        {
            var response = await _apiService.PostAsync<VoterGuideModel>("api/teltanix", request);
            // The null-conditional compared with true makes a missing HTTP response count as a
            // failure, the same as an error status.
            if (response.HttpResponse?.IsSuccessStatusCode == true && response.Data != null)
                return response.Data;

            // The fallback keeps the caller's request, so the empty guide still shows what was
            // asked for.
            return new VoterGuideModel() { VoterGuideRequest = request };
        }

        public async Task<IEnumerable<VgFinalRaceCandidateRecord?>> GetRaceCandidates(RaceCandidatesRequestModel request)
        {
            var response = await _apiService.PostAsync<IEnumerable<VgFinalRaceCandidateRecord?>>("api/race/candidates", request);
            if (response.HttpResponse?.IsSuccessStatusCode == true && response.Data != null)
                return response.Data;

            return new List<VgFinalRaceCandidateRecord?>();
        }

        public async Task<VoterResponseModel> UpdateVoter(UpdateVoterRequest request)
        {
            // A missing Voter is rejected before any network call is made.
            if (request.Voter == null)
                throw new ArgumentNullException("Voter");

            var response = await _apiService.PostAsync<VoterResponseModel>("api/voter", request);
            if (response.HttpResponse?.IsSuccessStatusCode == true && response.Data != default)
                return response.Data;
            
            // A missing HTTP response is logged apart from an error status, since there is no
            // status code to report.
            if(response?.HttpResponse == null)
                _logger.LogError("Unable to update voter. Response to API call to [api/voter] is null");
            else
                _logger.LogError($"Unable to update voter. [{response.HttpResponse.StatusCode}] ");
            
            // With no HTTP response the status is null and the brackets in the message are empty.
            throw new Exception($"Unable to update voter. [{response?.HttpResponse?.StatusCode}] ");
        }
    }
}
