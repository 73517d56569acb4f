/*
 * Fetches issue articles from the remote API through the shared client. It also implements
 * IIssueArticleService, so the caching decorator can wrap it. A non-success status or missing data
 * yields an empty list or an empty model rather than an exception.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using System.Net.Http.Headers;
using System.Text.Json;

namespace jaldeRia.Shared.Services.IssueArticle
{
    public class ApiIssueArticleService : IApiIssueArticleService, IIssueArticleService
    {
        IIVG_ApiService _apiService;
        public ApiIssueArticleService(IIVG_ApiService _apiService)
        {
            this._apiService = _apiService;
        }

        public async Task<IEnumerable<IssueArticleModel>> GetIssueArticlesAsync(GetIssueArticleRequest request)
        {
            //This will fetch from the IVG api
            try
            {
                // A non-success status or missing data falls through to the empty list below, and
                // exceptions from the client propagate unchanged.
                var apiResponse = await _apiService.PostAsync<IEnumerable<IssueArticleModel>>("api/issue-article", request);

                if(apiResponse.HttpResponse?.IsSuccessStatusCode == true   && apiResponse.Data is not null)
                {
                    return apiResponse.Data;
                }               
            }
            catch (Exception)
            {
               throw;
            }
                        

            return  new List<IssueArticleModel>();  
        }
        public async Task<IVG.Data.Models.VG.IssueArticleModel> GetIssueArticleAsync(GetIssueArticleRequest request)
        {
            // Posts to the same route as the list call but deserializes the body as a single
            // article.
            var apiResponse =  await _apiService.PostAsync<IssueArticleModel>("api/issue-article", request); 
             
            if(apiResponse.HttpResponse?.IsSuccessStatusCode == true && apiResponse.Data is not null)
            {
                return apiResponse.Data;
            }
            return new IssueArticleModel();
        }
    }

    public class GetIssueArticleRequest
    {
        public int? IssueArticleK { get; set; }
        /// <summary>
        /// Defaults to true, so a newly built request asks the caching decorator to evict its entry
        /// unless the caller sets it to false.
        /// </summary>
        public bool ClearCache { get; set; } = true;
    }
}
