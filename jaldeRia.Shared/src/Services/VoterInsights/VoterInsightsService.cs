/*
 * Answers voter insight queries directly from the article repository. QueryArticles turns a
 * request into a list of predicate expressions plus a comma-separated string of include paths, and
 * hands both to the repository with the paging values. GetArticle and GetArticleFilterableTags use
 * the same include-string approach to load one article or the tag list. The request classes at the
 * end carry the culture, tag, search and paging inputs.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Repositories.VG;
using IVG.Data.Db.VG;
using IVG.Data.Libs.Extensions;
using System.Text;

namespace jaldeRia.Shared.Services.VoterInsights
{
    public class VoterInsightsService : IVoterInsightsService
    {
        private readonly IArticleRepository articleRepository;

        public VoterInsightsService(IArticleRepository _articleRepository)
        {
            articleRepository = _articleRepository;
        }

        public async Task<PagedResults<ArticleLiteModel>> QueryArticles(GetVoterInsightsRequest body)
        {
            // Defining filer parameters and assigning to list
            var filterParameters = new List<System.Linq.Expressions.Expression<Func<ArticleT, bool>>>()
            {
                x => x.IsActive,
                x => x.ArticleCategoryK != (int)ArticleCategoryType.TestingIVG,
                x => x.ArticleLs.Any(a => a.CultureInfoK == body.CultureInfoK && a.TranslationDataT3.Value != "" && a.TranslationDataT3.Value != null),
                x => x.ArticleLs.Any(a => a.CultureInfoK == body.CultureInfoK && a.TranslationDataT.Value != "" && a.TranslationDataT.Value != null),
            };

            // Only one of these branches runs. With tags and IncludeFeatured, a single predicate
            // accepts either a matching tag or the featured flag; for example, ArticleTagKs [3]
            // with IncludeFeatured keeps a featured article tagged only 5. With tags alone a
            // matching tag is required, with IncludeFeatured alone the article must be featured,
            // and with neither no such predicate is added.
            if (body.ArticleTagKs.Any() && body.IncludeFeatured)
            {
                filterParameters.Add
                (
                    x => x.ArticleTagArticleRs.Any(t => body.ArticleTagKs.Contains(t.ArticleTagK)) || x.IsFeatured
                );
            }
            else if (body.ArticleTagKs.Any())
            {
                filterParameters.Add
                (
                    x => x.ArticleTagArticleRs.Any(t => body.ArticleTagKs.Contains(t.ArticleTagK))
                );
            }
            else if (body.IncludeFeatured)
            {
                filterParameters.Add
                (
                    x => x.IsFeatured
                );
            }

            if (!body.Search.IsNullOrEmpty())
            {
                // Both sides are lowered for a case-insensitive substring match against three of
                // the culture's translation fields or any tag translation; the tag match is not
                // limited to the requested culture.
                filterParameters.Add
                (
                    a => a.ArticleLs.Any(l => l.CultureInfoK == body.CultureInfoK && l.TranslationDataT3.Value.ToLower().Contains(body.Search.ToLower()))
                    || a.ArticleLs.Any(l => l.CultureInfoK == body.CultureInfoK && l.TranslationDataT.Value.ToLower().Contains(body.Search.ToLower()))
                    || a.ArticleLs.Any(l => l.CultureInfoK == body.CultureInfoK && l.TranslationDataTNavigation.Value.ToLower().Contains(body.Search.ToLower()))
                    || a.ArticleTagArticleRs.Any(t => t.ArticleTagKNavigation.ArticleTagLs.Any(tagL => tagL.TranslationDataT.Value.ToLower().Contains(body.Search.ToLower())))
                );
            }

            // nameof keeps these paths in step with property renames; the joined result reads
            // ArticleTagArticleRs.ArticleTagKNavigation,ArticleLs.TranslationDataT and so on, one
            // path per navigation to load.
            var includes = new StringBuilder()
                .AppendJoin
                (
                    ',', 
                    [
                        nameof(ArticleModel.ArticleTagArticleRs) + '.' + nameof(ArticleTagArticleR.ArticleTagKNavigation),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT1),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT2),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT3),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT4),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataTNavigation),
                    ]
                )
                .ToString();

            // Page and PageSize pass through unchanged, so page 1 with 9 items applies when the
            // caller sets neither.
            return await articleRepository.GetPagedArticleLitesByExpAsync
                (
                    filterParameters,
                    includes,
                    body.Page,
                    body.PageSize
                );
        }

        public async Task<ArticleModel> GetArticle(GetVoterInsightArticleRequest request)
        {
            // This is the same include list as QueryArticles; change both together so single and
            // listed articles load the same related data.
            var includes = new StringBuilder()
                .AppendJoin
                (
                    ',',
                    [
                        nameof(ArticleModel.ArticleTagArticleRs) + '.' + nameof(ArticleTagArticleR.ArticleTagKNavigation),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT1),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT2),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT3),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataT4),
                        nameof(ArticleModel.ArticleLs) + '.' + nameof(ArticleL.TranslationDataTNavigation),
                    ]
                )
                .ToString();

            // A numeric id such as "42" is looked up by key; "042" also parses to 42, while any
            // non-numeric id goes to FindArticleAsync as the raw string.
            if (int.TryParse(request.ArticleId, out var articleK))
            {
                return await articleRepository.GetByIDAsync(articleK, includes);
            }

            return await articleRepository.FindArticleAsync(request.ArticleId, includes);
        }

        public async Task<IEnumerable<ArticleTagModel>> GetArticleFilterableTags(GetArticleTagsRequest request)
        {
            // Defining filer parameters and assigning to list
            var filterParameters = new List<System.Linq.Expressions.Expression<Func<ArticleTagT, bool>>>()
            {
                x => x.Filterable ?? false
            };

            // Only one path is needed here, so no join is built.
            var includes = nameof(ArticleTagModel.ArticleTagLs) + '.' + nameof(ArticleTagL.TranslationDataT);

            return await articleRepository.GetArticleTagAsync
                (
                    filterParameters,
                    includes
                );
        }
    }

    public class GetVoterInsightArticleRequest
    {
        public required string ArticleId { get; set; }

        public bool ClearCache { get; set; }

        public required string CultureInfoK { get; set; }
    }

    public class GetVoterInsightsRequest 
    { 
        /// <summary>
        /// The empty-list default lets the Any() checks in QueryArticles run when the caller gives
        /// no tags.
        /// </summary>
        public IEnumerable<int> ArticleTagKs { get; set; } = new List<int>();

        public string Search { get; set; } = "";

        public bool IncludeFeatured { get; set; }

        public int Page { get; set; } = 1;

        public int PageSize { get; set; } = 9;

        public bool ClearCache { get; set; }

        public required string CultureInfoK { get; set; }
    }

    public class GetArticleTagsRequest 
    {
        public bool ClearCache { get; set; }
    }
}
