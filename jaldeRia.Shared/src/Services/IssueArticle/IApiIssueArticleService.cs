using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.IssueArticle;

/// <summary>
/// Issue articles read by the browser through the web API.
/// </summary>
public interface IApiIssueArticleService
{
    Task<IEnumerable<IssueArticleModel>> GetIssueArticlesAsync(GetIssueArticleRequest request);
}
