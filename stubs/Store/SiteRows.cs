// Stand-in for the maker's database: the rows of the site's own tables (FAQs, articles, issue
// articles, partners, postcards, email templates, CRM forms and leads) as the seed file holds them.
// The stand-in repositories turn each row into the entity the services filter on and into the
// model the repositories return. Tables whose model already carries all of a row's columns keep
// that model as their row (see DataStore.Site.cs).

using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;

namespace jaldeRia.Stubs;

/// <summary>A FAQ entry (QuestionAnswerN) with its texts and the keys of its tags.</summary>
public class FaqRow
{
    public int QuestionAnswerK { get; set; }

    /// <summary>The question and answer, one row per culture.</summary>
    public List<FaqTextRow> Languages { get; set; } = new();

    public List<int> TagKs { get; set; } = new();
}

/// <summary>A FAQ entry's question and answer in one culture (QuestionAnswerL).</summary>
public class FaqTextRow
{
    public string CultureInfoK { get; set; } = "";
    public string? Question { get; set; }
    public string? Answer { get; set; }
}

/// <summary>A FAQ tag (QuestionAnswerTagT) with its English and Spanish names.</summary>
public class FaqTagRow
{
    public int QuestionAnswerTagK { get; set; }
    public bool? Filterable { get; set; }
    public string EnglishText { get; set; } = "";
    public string SpanishText { get; set; } = "";
    public string? IconURL { get; set; }
}

/// <summary>A voter-insights article (ArticleT) with its texts, tags and share image.</summary>
public class ArticleRow
{
    public int ArticleK { get; set; }

    /// <summary>The identifier the article is found by in addresses (/insights/{slug}).</summary>
    public string Slug { get; set; } = "";

    public int ArticleCategoryK { get; set; }
    public bool IsActive { get; set; }
    public bool IsFeatured { get; set; }

    /// <summary>Articles are listed newest first.</summary>
    public DateTime PublishDate { get; set; }

    public string? BylineName { get; set; }
    public string HeroImageURL { get; set; } = "";
    public string? TeaserImageURL { get; set; }
    public string? CarouselTileImageURL { get; set; }

    /// <summary>The image shown with a shared link to the article: a JPEG, base64.</summary>
    public string? ShareImageJpeg { get; set; }

    public List<ArticleTextRow> Languages { get; set; } = new();
    public List<int> TagKs { get; set; } = new();
}

/// <summary>
/// An article's texts in one culture (ArticleL). The entity's translation links are, in order:
/// TranslationDataT3 the title, TranslationDataT the body, TranslationDataTNavigation the news
/// teaser, TranslationDataT1 the social-media teaser and TranslationDataT2 the Twitter teaser
/// (TranslationDataT4 holds no text the site reads).
/// </summary>
public class ArticleTextRow
{
    public string CultureInfoK { get; set; } = "";
    public string? Title { get; set; }
    public string? Contents { get; set; }
    public string? NewsTeaser { get; set; }
    public string? SocialMediaTeaser { get; set; }
    public string? TwitterTeaser { get; set; }
}

/// <summary>An article tag (ArticleTagT) with its English and Spanish names.</summary>
public class ArticleTagRow
{
    public int ArticleTagK { get; set; }
    public bool? Filterable { get; set; }
    public string EnglishText { get; set; } = "";
    public string SpanishText { get; set; } = "";
}

/// <summary>An issue article (IssueArticleT) with its texts.</summary>
public class IssueArticleRow
{
    public int IssueArticleK { get; set; }
    public string? HeroImageURL { get; set; }
    public string? IconURL { get; set; }
    public List<IssueArticleTextRow> Languages { get; set; } = new();
}

/// <summary>An issue article's texts in one culture (IssueArticleL).</summary>
public class IssueArticleTextRow
{
    public string CultureInfoK { get; set; } = "";
    public string? Title { get; set; }
    public string? Body { get; set; }
    public string? BibleVerse { get; set; }
    public string? WhatTheBible { get; set; }
    public string? RepublicanPartyPlatform { get; set; }
    public string? DemocraticPartyPlatform { get; set; }
}

/// <summary>A partner organisation (PartnerT) and the candidates it endorses.</summary>
public class PartnerRow
{
    public string PartnerK { get; set; } = "";
    public string Text { get; set; } = "";
    public string? StateK { get; set; }
    public int PartnerTypeK { get; set; }
    public bool? IsActive { get; set; }
    public string? HomeUrl { get; set; }
    public string? PartnerBlurb { get; set; }

    /// <summary>The keys (CanK) of the candidates the partner endorses.</summary>
    public List<int> EndorsedCanKs { get; set; } = new();
}

/// <summary>A postcard design (PostCardCreativeT) with the page it leads to.</summary>
public class PostCardCreativeRow
{
    public int PostCardCreativeK { get; set; }

    /// <summary>The landing page's name (PostcardPagenamT.Text), e.g. "Constitution".</summary>
    public string PageName { get; set; } = "";

    public bool? IsActive { get; set; }
    public DateTime CreatedDateTime { get; set; }
    public PostCardLandingPageModel? PostCardLandingPage { get; set; }
}

/// <summary>An email template (EmailTemplateT).</summary>
public class EmailTemplateRow
{
    public int EmailTemplateK { get; set; }
    public string? Subj { get; set; }
    public string? Body { get; set; }
}

/// <summary>A form of the CRM (donation forms and the like).</summary>
public class CrmFormRow
{
    public CrmFormType FormType { get; set; }
    public string Title { get; set; } = "";
    public string Year { get; set; } = "";
    public string Edition { get; set; } = "";
    public string? FormID { get; set; }
    public string? WidgetID { get; set; }

    /// <summary>"year/title[/edition]" of the form this one stands for; empty for none.</summary>
    public string? ForwardToUrl { get; set; }
}

/// <summary>A lead the CRM's embedded sign-up form reported.</summary>
public class CrmLeadRow
{
    public int CrmLeadK { get; set; }
    public int? VoterK { get; set; }
    public string Email { get; set; } = "";
    public string? Reference { get; set; }
    public string? PartnerK { get; set; }
    public DateTime ReceivedUtc { get; set; }
}
