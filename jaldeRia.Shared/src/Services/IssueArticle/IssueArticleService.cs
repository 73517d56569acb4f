/*
 * Loads issue articles from the repository together with their localized entries and all six
 * translation navigations, either the whole set or a single article by key.
 */
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using jaldeRia.Shared.Utilities;
using System.Linq.Expressions;
using System.Text;

namespace jaldeRia.Shared.Services.IssueArticle
{
    public  class IssueArticleService : IIssueArticleService
    {
        IIssueArticleRepository _issueArticleRepository;

        public IssueArticleService( IIssueArticleRepository issueArticleRepository)
        {
            _issueArticleRepository = issueArticleRepository;
        }
        public async Task<IEnumerable<IssueArticleModel>> GetIssueArticlesAsync(GetIssueArticleRequest request)
        {
            // No filter list is built for the full set; null is handed to the repository as it is.
            List<Expression<Func<IssueArticleT, bool>>>? expressions = null;
                                   
            // The six include paths are joined with commas into the single string that the
            // repository's GetAsync takes. The same list is repeated in GetIssueArticleAsync, and
            // the two must be kept in step for both methods to return equally loaded articles.
            StringBuilder includeEntites = new StringBuilder().AppendJoin(',',
                                    "IssueArticleLs.TranslationDataT",
                                    "IssueArticleLs.TranslationDataT1",
                                    "IssueArticleLs.TranslationDataT2",
                                    "IssueArticleLs.TranslationDataT3",
                                    "IssueArticleLs.TranslationDataT4",
                                    "IssueArticleLs.TranslationDataTNavigation");

            return await _issueArticleRepository.GetAsync(expressions, includeEntites.ToString());
        }
        public async Task<IVG.Data.Models.VG.IssueArticleModel> GetIssueArticleAsync(GetIssueArticleRequest request)
        {
            List<Expression<Func<IssueArticleT, bool>>> expressions = new List<Expression<Func<IssueArticleT, bool>>>()
            {
                 x => x.IssueArticleK ==request.IssueArticleK
            };

            StringBuilder includeEntites = new StringBuilder().AppendJoin(',',
                                             "IssueArticleLs.TranslationDataT",
                                             "IssueArticleLs.TranslationDataT1",
                                             "IssueArticleLs.TranslationDataT2",
                                             "IssueArticleLs.TranslationDataT3",
                                             "IssueArticleLs.TranslationDataT4",
                                             "IssueArticleLs.TranslationDataTNavigation");

            // Returns the first match, or null when no article has that key.
            return (await _issueArticleRepository.GetAsync(expressions, includeEntites.ToString())).FirstOrDefault();
        }
    }
}
