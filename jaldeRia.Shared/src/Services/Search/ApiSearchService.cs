/*
 * Sends search requests for candidates, ballot measures and elections to the backend through the
 * shared IIVG_ApiService, with one POST route for each kind of search. Each method posts the
 * caller's request as the body. It returns the deserialized page only when the call succeeded and
 * data came back, and throws otherwise.
 */
using IVG.Data.Models;
using jaldeRia.Shared.Services.Search.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace jaldeRia.Shared.Services.Search
{
    public class ApiSearchService : IApiSearchService
    {
        public ApiSearchService(IIVG_ApiService apiService)
        {
            _apiService = apiService;
        }

        /// <summary>
        /// Set once by the constructor and used by every search method.
        /// </summary>
        private IIVG_ApiService _apiService;

        public async Task<PagedResults<SearchCandidateResponse>> SearchCandidates(SearchRequest<SearchCandidatesFilters> searchRequest)
        {
            var response = await _apiService.PostAsync<PagedResults<SearchCandidateResponse>>("api/search/candidates", searchRequest);

            // A missing HttpResponse counts as a failure, because the null-coalescing operator
            // turns it into false. A success status with no Data also throws. So a caller gets
            // either a non-null page or an exception.
            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }

            // A plain Exception carries no status code or body, so callers cannot tell a failed
            // status from an empty reply.
            throw new Exception("Something went wrong when attempting to perform a search on candidates");
        }

        public async Task<PagedResults<SearchBallotMeasureResponse>> SearchBallotMeasures(SearchRequest<SearchBallotMeasureFilters> searchRequest)
        {
            var response = await _apiService.PostAsync<PagedResults<SearchBallotMeasureResponse>>("api/search/ballotmeasures", searchRequest);

            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }

            throw new Exception("Something went wrong when attempting to perform a search on ballot measures");
        }

        public async Task<PagedResults<SearchElectionsResponse>> SearchElections(SearchRequest<SearchElectionsFilters> searchRequest)
        {
            var response = await _apiService.PostAsync<PagedResults<SearchElectionsResponse>>("api/search/elections", searchRequest);

            if ((response.HttpResponse?.IsSuccessStatusCode ?? false) && response.Data != null)
            {
                return response.Data;
            }
               
            throw new Exception("Something went wrong when attempting to perform a search on elections");
        }
    }
}
