/*
 * Fetches research statistics from the remote API for chosen years: GetResearchStats posts the
 * request object to the stats route through the injected IIVG_ApiService and returns its data.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using System.Collections.Generic;

namespace jaldeRia.Shared.Services.Stats
{
    public class ApiStatsService : IStatsService
    {
        private IIVG_ApiService _apiService;
        public ApiStatsService(IIVG_ApiService apiService)
        {
            _apiService = apiService;
        }

        /// <summary>
        /// Gets all the Research Stats using the selected Years.
        /// </summary>
        /// <param name="queryResearchStatsRequest"></param>
        /// <returns></returns>
        public async Task<IEnumerable<IVG_ResearchStats>> GetResearchStats(QueryResearchStatsRequest queryResearchStatsRequest)
        {
            var url = "api/stats";
            IVG_EntityResponse<IEnumerable<IVG_ResearchStats>> response = await _apiService.PostAsync<IEnumerable<IVG_ResearchStats>>(url, queryResearchStatsRequest);
            // A missing response, a non-success status or null data all yield an empty list, so
            // callers cannot tell a failed call from having no stats.
            if (response.HttpResponse != null && response.HttpResponse.IsSuccessStatusCode && response.Data != null)
            {
                return response.Data;
            }
            return new List<IVG_ResearchStats>();
        }
    }
}
