/*
 * Both calls take a GetIssueArticleRequest: one yields a single nullable model and the other a
 * nullable sequence.
 */
namespace jaldeRia.Shared.Services.IssueArticle;

public interface IIssueArticleService
{
    Task<IVG.Data.Models.VG.IssueArticleModel?> GetIssueArticleAsync(GetIssueArticleRequest request);
    Task<IEnumerable<IVG.Data.Models.VG.IssueArticleModel>?> GetIssueArticlesAsync(GetIssueArticleRequest request);
}
