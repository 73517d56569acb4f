/*
 * Fetches voter insight articles and tags over HTTP through the shared API service instead of a
 * database, implementing the same IVoterInsightsService contract as the repository-backed service.
 * Each method sends one request and counts it as successful only when the HTTP status is a success
 * and the body deserialized to a non-null value. Failure handling differs between methods: article
 * queries throw, while single-article and tag lookups fall back to empty results.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using jaldeRia.Shared.Const;

namespace jaldeRia.Shared.Services.VoterInsights
{
    public class ApiVoterInsightsService : IApiVoterInsightsService, IVoterInsightsService
    {
        private readonly IIVG_ApiService apiService;

        public ApiVoterInsightsService(IIVG_ApiService _apiService)
        {
            apiService = _apiService;
        }

        public async Task<PagedResults<ArticleLiteModel>> QueryArticles(GetVoterInsightsRequest request)
        {
            var response = await apiService.PostAsync<PagedResults<ArticleLiteModel>>
                (
                    "api/article",
                    request
                );

            // A missing HttpResponse makes this comparison false, so that case is treated as a
            // failure too.
            if (response.HttpResponse?.IsSuccessStatusCode == true
                && response.Data is not null)
            {
                return response.Data;
            }

            throw new Exception("Something went wrong when attempting to fetch Articles");
        }

        public async Task<ArticleModel> GetArticle(GetVoterInsightArticleRequest request) 
        {
            // The article id goes into the route, and the whole request, including culture, is
            // also sent as the body.
            var url = ApiRoute.GetArticleArticleK(request.ArticleId);
            var response = await apiService.PostAsync<ArticleModel?>
                (
                    url,
                    request
                );

            if (response.HttpResponse?.IsSuccessStatusCode == true
                && response.Data != null)
            {
                return response.Data;
            }

            // A failed or empty response yields a default ArticleModel rather than null, so
            // callers always get an object, possibly with unset fields.
            return new();
        }

        public async Task<IEnumerable<ArticleTagModel>> GetArticleFilterableTags(GetArticleTagsRequest request)
        {
            var response = await apiService.GetAsync<IEnumerable<ArticleTagModel>?>
                (
                    "api/article-tag",
                    "" 
                );

            if (response.HttpResponse?.IsSuccessStatusCode == true
                && response.Data != null)
            {
                return response.Data;
            }

            return new List<ArticleTagModel>();
        }
    }
}
