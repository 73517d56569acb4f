// Stand-in for the maker's data library (IVG.Data): voter insight article models of the working (VG) data.

namespace IVG.Data.Models.VG;

/// <summary>
/// A voter insight article with its texts in each culture and its tags.
/// </summary>
public class ArticleModel
{
    public int ArticleK { get; set; }

    public string? BylineName { get; set; }

    public string HeroImageURL { get; set; } = string.Empty;

    public bool IsFeatured { get; set; }

    /// <summary>
    /// The article's texts, one row per culture.
    /// </summary>
    public List<ArticleLanguageModel> Languages { get; set; } = new();

    public List<ArticleTagLinkModel> ArticleTagLinks { get; set; } = new();

    /// <summary>
    /// The language rows (the navigation the texts are loaded through).
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public List<ArticleLanguageModel> ArticleLs => Languages;

    /// <summary>
    /// The tag links (the navigation the tags are loaded through).
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public List<ArticleTagLinkModel> ArticleTagArticleRs => ArticleTagLinks;

    /// <summary>
    /// The title in the given culture, or in English when the article has no text in that culture.
    /// </summary>
    public string Title(string? cultureInfoK) =>
        LanguageRows.For(Languages, cultureInfoK, x => x.CultureInfoK)?.TranslationTitleData?.Value ?? string.Empty;

    /// <summary>
    /// The body in the given culture, or in English when the article has no text in that culture.
    /// </summary>
    public string Contents(string? cultureInfoK) =>
        LanguageRows.For(Languages, cultureInfoK, x => x.CultureInfoK)?.TranslationContentsData?.Value ?? string.Empty;
}

/// <summary>
/// An article as listed on a card: its teaser image, its English and Spanish texts and its tags.
/// </summary>
public class ArticleLiteModel
{
    public int ArticleK { get; set; }

    public string? TeaserImageURL { get; set; }

    public string? CarouselTileImageURL { get; set; }

    public List<ArticleLanguageModel> Languages { get; set; } = new();

    public List<ArticleTagLinkModel> ArticleTagLinks { get; set; } = new();

    public ArticleLanguageModel? EnglishLanguage => LanguageRows.Exactly(Languages, LanguageRows.English, x => x.CultureInfoK);

    public ArticleLanguageModel? SpanishLanguage => LanguageRows.Exactly(Languages, LanguageRows.Spanish, x => x.CultureInfoK);

    /// <summary>
    /// The title in the given culture, or in English when the article has no text in that culture.
    /// </summary>
    public string Title(string? cultureInfoK) =>
        LanguageRows.For(Languages, cultureInfoK, x => x.CultureInfoK)?.TranslationTitleData?.Value ?? string.Empty;
}

/// <summary>
/// An article's texts in one culture.
/// </summary>
public class ArticleLanguageModel
{
    public string CultureInfoK { get; set; } = string.Empty;

    public TranslationDataModel TranslationTitleData { get; set; } = new();

    public TranslationDataModel TranslationContentsData { get; set; } = new();

    public TranslationDataModel TranslationNewsTeaserData { get; set; } = new();

    public TranslationDataModel TranslationSocialMediaTeaserData { get; set; } = new();

    public TranslationDataModel TranslationTwitterTeaserData { get; set; } = new();
}

/// <summary>
/// The link of an article to one of its tags.
/// </summary>
public class ArticleTagLinkModel
{
    public int ArticleTagK { get; set; }

    public ArticleTagModel ArticleTag { get; set; } = new();
}

/// <summary>
/// A tag articles are filtered by, with its English and Spanish text.
/// </summary>
public class ArticleTagModel
{
    public int ArticleTagK { get; set; }

    public string EnglishText { get; set; } = string.Empty;

    public string SpanishText { get; set; } = string.Empty;

    /// <summary>
    /// The tag's text by culture (the navigation the texts are loaded through).
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public Dictionary<string, string> ArticleTagLs => new()
    {
        [LanguageRows.English] = EnglishText,
        [LanguageRows.Spanish] = SpanishText
    };
}
