// Stand-in for the maker's data library (IVG.Data): issue article models of the working (VG) data.

namespace IVG.Data.Models.VG;

/// <summary>
/// An article on one issue (where the Bible and the party platforms stand), with its texts in each
/// culture.
/// </summary>
public class IssueArticleModel
{
    public int IssueArticleK { get; set; }

    public string? HeroImageURL { get; set; }

    public string? IconURL { get; set; }

    public List<IssueArticleLanguageModel> Languages { get; set; } = new();

    public IssueArticleLanguageModel? EnglishLanguage => LanguageRows.Exactly(Languages, LanguageRows.English, x => x.CultureInfoK);

    public IssueArticleLanguageModel? SpanishLanguage => LanguageRows.Exactly(Languages, LanguageRows.Spanish, x => x.CultureInfoK);
}

/// <summary>
/// An issue article's texts in one culture.
/// </summary>
public class IssueArticleLanguageModel
{
    public string CultureInfoK { get; set; } = string.Empty;

    public TranslationDataModel TranslationTitleData { get; set; } = new();

    public TranslationDataModel TranslationBodyData { get; set; } = new();

    public TranslationDataModel TranslationBibleVerseData { get; set; } = new();

    public TranslationDataModel TranslationWhatTheBibleData { get; set; } = new();

    public TranslationDataModel TranslationRepublicanPartyPlatformData { get; set; } = new();

    public TranslationDataModel TranslationDemocraticPartyPlatformData { get; set; } = new();
}
