// Stand-in for the maker's data library (IVG.Data.Db.VG): the entities (table rows) of the working
// voter-guide data (elections being prepared, partners, articles, FAQs, site content, postcards),
// which the repositories filter with expressions over them.

namespace IVG.Data.Db.VG;

/// <summary>An election as created (before publishing).</summary>
public class ElecT
{
    public int ElecK { get; set; }
    public string StateK { get; set; } = "";
    public DateTime ElecDay { get; set; }
}

/// <summary>An office up for election.</summary>
public class OfficeT
{
    public int OfficeK { get; set; }
    public int ElecK { get; set; }
    public int OfficeLevelK { get; set; }
}

/// <summary>A race as created.</summary>
public class RaceT
{
    public int RaceK { get; set; }
}

/// <summary>A person (candidate) as created.</summary>
public class PersT
{
    public int PersK { get; set; }
    public int? RaceK { get; set; }
    public int? RaceSecK { get; set; }
}

/// <summary>A partner organisation.</summary>
public class PartnerT
{
    public string PartnerK { get; set; } = "";
    public string? StateK { get; set; }
    public int PartnerTypeK { get; set; }
    public bool? IsActive { get; set; }
}

/// <summary>A text in one culture (the translation table every *L row points into).</summary>
public class TranslationDataT
{
    public int TranslationDataK { get; set; }
    public string? Value { get; set; }
}

/// <summary>A FAQ entry.</summary>
public class QuestionAnswerN
{
    public int QuestionAnswerK { get; set; }
    public ICollection<QuestionAnswerL> QuestionAnswerLs { get; set; } = new List<QuestionAnswerL>();
    public ICollection<QuestionAnswerTagQuestionAnswerR> QuestionAnswerTagQuestionAnswerRs { get; set; } = new List<QuestionAnswerTagQuestionAnswerR>();
}

/// <summary>A FAQ entry's question and answer in one culture.</summary>
public class QuestionAnswerL
{
    public int QuestionAnswerK { get; set; }
    public string CultureInfoK { get; set; } = "";
    public TranslationDataT TranslationDataT { get; set; } = null!;
    public TranslationDataT TranslationDataTNavigation { get; set; } = null!;
}

/// <summary>A FAQ tag.</summary>
public class QuestionAnswerTagT
{
    public int QuestionAnswerTagK { get; set; }
    public bool? Filterable { get; set; }
    public ICollection<QuestionAnswerTagL> QuestionAnswerTagLs { get; set; } = new List<QuestionAnswerTagL>();
}

/// <summary>A FAQ tag's name in one culture.</summary>
public class QuestionAnswerTagL
{
    public int QuestionAnswerTagK { get; set; }
    public string CultureInfoK { get; set; } = "";
    public TranslationDataT TranslationDataT { get; set; } = null!;
}

/// <summary>The link of a FAQ entry to a tag.</summary>
public class QuestionAnswerTagQuestionAnswerR
{
    public int QuestionAnswerK { get; set; }
    public int QuestionAnswerTagK { get; set; }
    public QuestionAnswerTagT QuestionAnswerTagKNavigation { get; set; } = null!;
}

/// <summary>A voter-insights article.</summary>
public class ArticleT
{
    public int ArticleK { get; set; }
    public int ArticleCategoryK { get; set; }
    public bool IsActive { get; set; }
    public bool IsFeatured { get; set; }
    public ICollection<ArticleL> ArticleLs { get; set; } = new List<ArticleL>();
    public ICollection<ArticleTagArticleR> ArticleTagArticleRs { get; set; } = new List<ArticleTagArticleR>();
}

/// <summary>An article's texts in one culture.</summary>
public class ArticleL
{
    public int ArticleK { get; set; }
    public string CultureInfoK { get; set; } = "";
    public TranslationDataT TranslationDataT { get; set; } = null!;
    public TranslationDataT TranslationDataT1 { get; set; } = null!;
    public TranslationDataT TranslationDataT2 { get; set; } = null!;
    public TranslationDataT TranslationDataT3 { get; set; } = null!;
    public TranslationDataT TranslationDataT4 { get; set; } = null!;
    public TranslationDataT TranslationDataTNavigation { get; set; } = null!;
}

/// <summary>An article tag.</summary>
public class ArticleTagT
{
    public int ArticleTagK { get; set; }
    public bool? Filterable { get; set; }
    public ICollection<ArticleTagL> ArticleTagLs { get; set; } = new List<ArticleTagL>();
}

/// <summary>An article tag's name in one culture.</summary>
public class ArticleTagL
{
    public int ArticleTagK { get; set; }
    public string CultureInfoK { get; set; } = "";
    public TranslationDataT TranslationDataT { get; set; } = null!;
}

/// <summary>The link of an article to a tag.</summary>
public class ArticleTagArticleR
{
    public int ArticleK { get; set; }
    public int ArticleTagK { get; set; }
    public ArticleTagT ArticleTagKNavigation { get; set; } = null!;
}

/// <summary>An issue article.</summary>
public class IssueArticleT
{
    public int IssueArticleK { get; set; }
}

/// <summary>A text of a site component in one culture, keyed by label.</summary>
public class VoterWebContentKeyValuePairN
{
    public string VoterWebContentK { get; set; } = "";
    public string Label { get; set; } = "";
    public string CultureInfoK { get; set; } = "";
    public string? Value { get; set; }
}

/// <summary>A postcard design.</summary>
public class PostCardCreativeT
{
    public int PostCardCreativeK { get; set; }
    public bool? IsActive { get; set; }
    public PostcardPagenamT PostcardPagenamKNavigation { get; set; } = null!;
}

/// <summary>A postcard landing-page name.</summary>
public class PostcardPagenamT
{
    public int PostcardPagenamK { get; set; }
    public string Text { get; set; } = "";
}

/// <summary>An address postcards are mailed from.</summary>
public class PostCardMailingAddressT
{
    public int PostCardMailingAddressK { get; set; }
}

/// <summary>What the voter guide covers in a state.</summary>
public class StateElectionDataT
{
    public string StateK { get; set; } = "";
    public bool? DoCoverFederalRaces { get; set; }
    public bool? DoCoverStatewideRaces { get; set; }
    public bool? DoCoverStateLegislatureRaces { get; set; }

    /// <summary>The English text about the state's coverage.</summary>
    public string? CoverageBlurb { get; set; }

    /// <summary>The coverage text in other cultures (culture, then "StateCoverageBlurb").</summary>
    public Dictionary<string, Dictionary<string, string>> Translations { get; set; } = new();
}

/// <summary>An organisation or person that endorses candidates.</summary>
public class EndorserT
{
    public int EndorserK { get; set; }
}

/// <summary>An organisation that rates candidates (scorecards).</summary>
public class VRatingOrgT
{
    public int VRatingOrgK { get; set; }
}

/// <summary>Article categories (ArticleT.ArticleCategoryK).</summary>
public enum ArticleCategoryType
{
    TestingIVG = 99,
}
