/*
 * Reads two lookup lists, candidate grades and culture info, from the API with GET calls. It
 * returns an empty list when a call fails or yields no data.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;
using Microsoft.AspNetCore.Http;
using System.Net.Http.Headers;
using System.Text.Json;

namespace jaldeRia.Shared.Services.Lookup
{
    public class ApiLookupService : IApiLookupService
    {
        private IIVG_ApiService _apiService;

        public ApiLookupService(IIVG_ApiService apiService)
        {
            _apiService = apiService;
        }


        /// <summary>
        /// The dummy argument is ignored, and an empty string is passed as the client's second
        /// argument; GetCultureInfo below does the same.
        /// </summary>
        public async Task<IEnumerable<CandidateGradeModel>> GetCandidateGrades(string dummy)
        {
            var response = await _apiService.GetListAsync<CandidateGradeModel>("api/candidate-gradef", "");
            // The null-conditional checks also cover a null response object.
            if(response?.HttpResponse?.IsSuccessStatusCode == true && response?.Data is not  null) 
            {
                return response.Data;
            }

            return new List<CandidateGradeModel>();
        }
        public async Task<IEnumerable<CultureInfoModel>> GetCultureInfo(string dummy)
        {
            var response = await _apiService.GetListAsync<CultureInfoModel>("api/cultureinfo", "");
            if(response?.HttpResponse?.IsSuccessStatusCode == true && response?.Data is not  null) 
            {
                return response.Data;
            }

            return new List<CultureInfoModel>();
        }
    }
}
