/*
 * Declares asynchronous article queries: a paged list of lightweight article models, one full
 * article, and the tags that can serve as filters.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.VoterInsights;

public interface IVoterInsightsService
{
    Task<PagedResults<ArticleLiteModel>> QueryArticles(GetVoterInsightsRequest request);
    Task<ArticleModel> GetArticle(GetVoterInsightArticleRequest request);
    Task<IEnumerable<ArticleTagModel>> GetArticleFilterableTags(GetArticleTagsRequest request);
}
