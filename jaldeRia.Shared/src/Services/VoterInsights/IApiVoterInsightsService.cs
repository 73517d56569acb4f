using IVG.Data.Models;
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.VoterInsights;

/// <summary>
/// Voter insight articles read by the browser through the web API: a page of articles, one
/// article, and the tags that can filter them.
/// </summary>
public interface IApiVoterInsightsService
{
    Task<PagedResults<ArticleLiteModel>> QueryArticles(GetVoterInsightsRequest request);
    Task<ArticleModel> GetArticle(GetVoterInsightArticleRequest request);
    Task<IEnumerable<ArticleTagModel>> GetArticleFilterableTags(GetArticleTagsRequest request);
}
