// Stand-in for the maker's database: the tables of the site's own content (texts, FAQs, articles,
// issue articles, partners, store items, sign-up forms, email templates, postcards, CRM forms) and
// of what visitors leave behind (voters, visits, subscribers, prayer sign-ups, sent email, leads).

using IVG.Data.Db.VG;
using IVG.Data.Models.PFL;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using IVG.Data.Models.VgLogs;

namespace jaldeRia.Stubs;

public partial class DataStore
{
    // --- site content -------------------------------------------------------------------------

    /// <summary>The texts of the site's pages and components: component key + label + culture.</summary>
    public List<VoterWebContentKeyValuePairN> VoterWebContents { get; set; } = new();

    public List<FaqRow> Faqs { get; set; } = new();

    public List<FaqTagRow> FaqTags { get; set; } = new();

    public List<ArticleRow> Articles { get; set; } = new();

    public List<ArticleTagRow> ArticleTags { get; set; } = new();

    public List<IssueArticleRow> IssueArticles { get; set; } = new();

    public List<PartnerRow> Partners { get; set; } = new();

    public List<PartnerTypeModel> PartnerTypes { get; set; } = new();

    public List<StoreItemModel> StoreItems { get; set; } = new();

    /// <summary>The cultures the site can be read in.</summary>
    public List<CultureInfoModel> Cultures { get; set; } = new();

    // --- sign-up forms, email and postcards -------------------------------------------------

    public List<SignupFormModel> SignupForms { get; set; } = new();

    public List<SignupFormLocationModel> SignupFormLocations { get; set; } = new();

    public List<MarketingEventModel> MarketingEvents { get; set; } = new();

    public List<EmailTemplateRow> EmailTemplates { get; set; } = new();

    public List<PostCardCreativeRow> PostCardCreatives { get; set; } = new();

    public List<PostCardMailingAddressModel> PostCardMailingAddresses { get; set; } = new();

    public List<CrmFormRow> CrmForms { get; set; } = new();

    /// <summary>The choices of "how did you hear of us" on the prayer sign-up form.</summary>
    public List<HowFoundModel> HowFounds { get; set; } = new();

    // --- what visitors leave behind ----------------------------------------------------------

    /// <summary>Voters without their visits (those are in <see cref="Visits"/>).</summary>
    public List<VoterModel> Voters { get; set; } = new();

    public List<VisitModel> Visits { get; set; } = new();

    public List<VisitPageModel> VisitPages { get; set; } = new();

    public List<VisitRaceModel> VisitRaces { get; set; } = new();

    public List<VisitContactModel> VisitContacts { get; set; } = new();

    public List<EmailListSubscriberModel> Subscribers { get; set; } = new();

    public List<EmailListSubscriberUpdatePendingModel> SubscriberUpdatesPending { get; set; } = new();

    public List<EmailListSubscriberMarketingEventModel> SubscriberMarketingEvents { get; set; } = new();

    public List<EmailListSubscriberPostcardMailingModel> SubscriberPostcardMailings { get; set; } = new();

    public List<EmailListSubscriberPartnerModel> SubscriberPartners { get; set; } = new();

    public List<PflSubscriberModel> PflSubscribers { get; set; } = new();

    /// <summary>Every email sent (each is also written to the mail folder).</summary>
    public List<EmailLogModel> EmailLogs { get; set; } = new();

    public List<CrmLeadRow> CrmLeads { get; set; } = new();
}
