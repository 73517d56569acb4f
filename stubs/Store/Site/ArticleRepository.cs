// Stand-in for the maker's data library (IVG.Data.Repositories.VG.ArticleRepository): the
// voter-insights articles, their tags and their share images, read from the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class ArticleRepository : IArticleRepository
{
    private readonly DataStore _store;

    public ArticleRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The matching articles, newest first.</summary>
    public Task<PagedResults<ArticleLiteModel>> GetPagedArticleLitesByExpAsync(List<Expression<Func<ArticleT, bool>>> filters, string includeProperties, int page, int pageSize)
    {
        lock (_store.Sync)
        {
            var tags = TagEntities();
            var rows = SiteQuery.Where(_store.Articles, row => ToEntity(row, tags), filters)
                .OrderByDescending(x => x.PublishDate)
                .ThenByDescending(x => x.ArticleK)
                .Select(x => new ArticleLiteModel
                {
                    ArticleK = x.ArticleK,
                    TeaserImageURL = x.TeaserImageURL,
                    CarouselTileImageURL = x.CarouselTileImageURL,
                    Languages = Languages(x),
                    ArticleTagLinks = TagLinks(x),
                })
                .ToList();
            return Task.FromResult(SiteQuery.Page(rows, page, pageSize));
        }
    }

    /// <summary>The article with the key, active or not; null when there is none.</summary>
    public Task<ArticleModel> GetByIDAsync(int articleK, string includeProperties)
    {
        lock (_store.Sync)
        {
            var row = _store.Articles.FirstOrDefault(x => x.ArticleK == articleK);
            return Task.FromResult(row == null ? null! : ToModel(row));
        }
    }

    /// <summary>The article whose slug is the text (in any case); null when there is none.</summary>
    public Task<ArticleModel> FindArticleAsync(string articleId, string includeProperties)
    {
        lock (_store.Sync)
        {
            var row = FindRow(articleId);
            return Task.FromResult(row == null ? null! : ToModel(row));
        }
    }

    public Task<IEnumerable<ArticleTagModel>> GetArticleTagAsync(List<Expression<Func<ArticleTagT, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var tags = TagEntities();
            var rows = SiteQuery.Where(_store.ArticleTags, row => tags[row.ArticleTagK], filters)
                .OrderBy(x => x.ArticleTagK)
                .Select(ToModel)
                .ToList();
            return Task.FromResult<IEnumerable<ArticleTagModel>>(rows);
        }
    }

    /// <summary>
    /// The JPEG shown with a shared link to the article, found by key or slug; null when the
    /// article or its image is missing.
    /// </summary>
    public Task<byte[]?> GetArticleImageAsync(string articleId)
    {
        lock (_store.Sync)
        {
            var row = int.TryParse(articleId, out var articleK)
                ? _store.Articles.FirstOrDefault(x => x.ArticleK == articleK)
                : FindRow(articleId);
            var image = string.IsNullOrWhiteSpace(row?.ShareImageJpeg) ? null : Convert.FromBase64String(row.ShareImageJpeg);
            return Task.FromResult(image);
        }
    }

    private ArticleRow? FindRow(string? articleId)
    {
        var slug = (articleId ?? "").Trim();
        return _store.Articles.FirstOrDefault(x => string.Equals(x.Slug, slug, StringComparison.OrdinalIgnoreCase));
    }

    private Dictionary<int, ArticleTagT> TagEntities()
    {
        return _store.ArticleTags.ToDictionary(x => x.ArticleTagK, x => new ArticleTagT
        {
            ArticleTagK = x.ArticleTagK,
            Filterable = x.Filterable,
            ArticleTagLs = new List<ArticleTagL>
            {
                new() { ArticleTagK = x.ArticleTagK, CultureInfoK = "en-US", TranslationDataT = Text(x.EnglishText) },
                new() { ArticleTagK = x.ArticleTagK, CultureInfoK = "es-US", TranslationDataT = Text(x.SpanishText) },
            },
        });
    }

    /// <summary>The translation links as <see cref="ArticleTextRow"/> describes them.</summary>
    private static ArticleT ToEntity(ArticleRow row, IReadOnlyDictionary<int, ArticleTagT> tags)
    {
        return new ArticleT
        {
            ArticleK = row.ArticleK,
            ArticleCategoryK = row.ArticleCategoryK,
            IsActive = row.IsActive,
            IsFeatured = row.IsFeatured,
            ArticleLs = row.Languages.Select(x => new ArticleL
            {
                ArticleK = row.ArticleK,
                CultureInfoK = x.CultureInfoK,
                TranslationDataT3 = Text(x.Title),
                TranslationDataT = Text(x.Contents),
                TranslationDataTNavigation = Text(x.NewsTeaser),
                TranslationDataT1 = Text(x.SocialMediaTeaser),
                TranslationDataT2 = Text(x.TwitterTeaser),
                TranslationDataT4 = Text(null),
            }).ToList(),
            ArticleTagArticleRs = row.TagKs.Where(tags.ContainsKey).Select(k => new ArticleTagArticleR
            {
                ArticleK = row.ArticleK,
                ArticleTagK = k,
                ArticleTagKNavigation = tags[k],
            }).ToList(),
        };
    }

    private ArticleModel ToModel(ArticleRow row)
    {
        return new ArticleModel
        {
            ArticleK = row.ArticleK,
            BylineName = row.BylineName,
            HeroImageURL = row.HeroImageURL,
            IsFeatured = row.IsFeatured,
            Languages = Languages(row),
            ArticleTagLinks = TagLinks(row),
        };
    }

    private static List<ArticleLanguageModel> Languages(ArticleRow row)
    {
        return row.Languages.Select(x => new ArticleLanguageModel
        {
            CultureInfoK = x.CultureInfoK,
            TranslationTitleData = new TranslationDataModel { Value = x.Title ?? "" },
            TranslationContentsData = new TranslationDataModel { Value = x.Contents ?? "" },
            TranslationNewsTeaserData = new TranslationDataModel { Value = x.NewsTeaser ?? "" },
            TranslationSocialMediaTeaserData = new TranslationDataModel { Value = x.SocialMediaTeaser ?? "" },
            TranslationTwitterTeaserData = new TranslationDataModel { Value = x.TwitterTeaser ?? "" },
        }).ToList();
    }

    private List<ArticleTagLinkModel> TagLinks(ArticleRow row)
    {
        return row.TagKs
            .Select(k => _store.ArticleTags.FirstOrDefault(t => t.ArticleTagK == k))
            .Where(t => t != null)
            .Select(t => new ArticleTagLinkModel { ArticleTagK = t!.ArticleTagK, ArticleTag = ToModel(t) })
            .ToList();
    }

    private static ArticleTagModel ToModel(ArticleTagRow row) => new()
    {
        ArticleTagK = row.ArticleTagK,
        EnglishText = row.EnglishText,
        SpanishText = row.SpanishText,
    };

    private static TranslationDataT Text(string? value) => new() { Value = value ?? "" };
}
