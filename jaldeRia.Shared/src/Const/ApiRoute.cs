/*
 * Holds relative route paths under api/, some with one brace placeholder, plus static helpers that
 * fill those placeholders. Each helper takes a single value, turns an int into text with ToString,
 * and does a plain string Replace of its placeholder. The placeholder text in the constant and in
 * the helper must therefore match exactly, or the braces stay in the URL. Only constants are held,
 * so the helpers can be called in any order. GetAddress alone appends a query string, and it
 * treats a null address as empty, giving api/address?address=.
 */
namespace jaldeRia.Shared.Const;

/// <summary>
/// Route templates shared by client and server so both build the same URLs. Placeholders in braces
/// are swapped in by the Get helpers below, which insert values as given without URL-encoding,
/// except GetAddress, which encodes the address.
/// </summary>
public record ApiRoute
{
    /// <summary>
    /// None of these paths begins with a slash, so each one is relative.
    /// </summary>
    public const string VotingDistrict = "api/voting-district";
    public const string BallotMeasure = "api/ballotmeasure";
    public const string Candidate = "api/candidate";
    public const string CandidateDataBackground = "api/candidate/data/background";
    public const string CandidateDataScorecard = "api/candidate/data/scorecard";
    public const string CandidateDataContribution = "api/candidate/data/contribution";
    public const string CandidateDataEndorsement = "api/candidate/data/endorsement";
    public const string CandidateQuestionnaire = "api/candidate/questionnaire";
    public const string CandidateNotes = "api/candidate/notes";
    public const string CandidatePartnerEndorsed = "api/candidate/partner";
    public const string Race = "api/race";
    public const string Office = "api/office";
    public const string OfficeLevel = "api/office-level";
    public const string OfficeLevels = "api/office-levels";
    public const string Election = "api/election";
    public const string ElectionLinks = "api/electionlinks";
    public const string NormalizedAddress = "api/normalized-address/{address}";
    public const string Address = "api/address";
    public const string ArticleTag = "api/article-tag";
    /// <summary>
    /// The placeholder is followed by a fixed .jpg suffix, so filling it with 17 gives
    /// api/article-image/17.jpg.
    /// </summary>
    public const string ArticleImage = "api/article-image/{articleK}.jpg";
    public const string Article = "api/article";
    /// <summary>
    /// The placeholder is {articleId}, not a name ending in K, and GetArticleArticleK replaces
    /// exactly that text.
    /// </summary>
    public const string ArticleArticleK = "api/article/{articleId}";
    public const string IssueArticle = "api/issue-article";
    public const string Faq = "api/faq";
    public const string FaqK = "api/faq/{qak}";
    public const string FaqTag = "api/faq-tag";
    public const string Content = "api/content";
    public const string VisitPage = "api/visitPage";
    public const string VisitRace = "api/visitRace";
    public const string VoterK = "api/voter/{voterk}";
    public const string Voter = "api/voter";
    public const string VoterGuide = "api/teltanix";

    /// <summary>
    /// This is built from Race at compile time, because interpolating only constant strings keeps
    /// the result constant. Its value is api/race/candidates, and changing Race moves this route
    /// too.
    /// </summary>
    public const string RaceCandidates = $"{Race}/candidates";
    
    /// <summary>
    /// Unlike the other base routes this one ends in a slash, so the keyed form below differs from
    /// it only by the key.
    /// </summary>
    public const string StoreItem = "api/store-item/";
    public const string StoreItemStoreItemK = "api/store-item/{storeItemK}";
    public const string VirtuousLeadFormSubmit = "api/VirtuousLeadFormSubmit";

    /// <summary>
    /// Here the plural name is the bare route and the singular Partner is the keyed template, which
    /// is the reverse of pairs such as Voter and VoterK.
    /// </summary>
    public const string Partners = "api/partner";
    public const string Partner = "api/partner/{partnerK}";
    
    public const string PrayForLeader = "api/pray-for-leader";
    public const string PrayForLeaderEmail = "api/pray-for-leader/{emailAddress}";
    public const string HowFound = "api/how-found";
    
    public const string Subscriber = "api/subscriber";
    public const string SubscriberK = "api/subscriber/{subscriberK}";
    /// <summary>
    /// The placeholder sits mid-path, so GetIsUpdateInformation(7) gives
    /// api/subscriber/7/is-update-information.
    /// </summary>
    public const string IsUpdateInformation = "api/subscriber/{emailListSubscriberK}/is-update-information";
    
    public const string Subscribe = "api/subscribe";
    public const string SubscribeConfirm = "api/subscribe/confirm";
    /// <summary>
    /// SubscriberUpdatePending and SubscriberPendingUpdate differ only in word order and are
    /// separate routes, so swapping them reaches a different path.
    /// </summary>
    public const string SubscriberUpdatePending = "api/subscriber-update-pending";
    public const string SubscriberPendingUpdate = "api/subscriber-pending-update";
    public const string SubscriberUpdateConfirm = "api/subscriber-update-confirm";
    
    public const string SignupForm = "api/signup-form";
    public const string SignupFormK = "api/signup-form/{signupFormK}";
    public const string SignupFormLocationK = "api/signup-form-location/{signupFormLocationK}";
    /// <summary>
    /// This shares the {marketingEventK} placeholder name with MarketingEventK, but each helper
    /// replaces it only in its own template.
    /// </summary>
    public const string SignupFormMarketingEventK = "api/signup-form-location/marketing-event/{marketingEventK}";
    public const string MarketingEventK = "api/marketing-event/{marketingEventK}";

    public const string PostcardCreative = "api/postcard-creative";
    public const string PostcardMailingAddress = "api/postcard-mailing";

    public const string Stats = "api/stats";

    public const string ContactUs = "api/contact-us";
    /// <summary>
    /// The email goes into the path itself, and GetNeverBounceCheckOne inserts it without encoding.
    /// </summary>
    public const string NeverBounceCheckOne = "api/nb/{email}";
    public const string CrmForm = "api/crm-form";

    public const string SearchCandidates = "api/search/candidates";
    public const string SearchBallotMeasures = "api/search/ballotmeasures";
    public const string SearchElections = "api/search/elections";

    public const string CandidateGradeF = "api/candidate-gradef";

    public const string CultureInfo = "api/cultureinfo";
    
    public const string Healthz = "api/healthz";
    public const string Reset = "api/maintenance/reset";
    public const string Log = "api/maintenance/log";
    
    public const string USState = "api/ussstate/{statek}";
    
    public static string GetNormalizedAddress(string address) => NormalizedAddress.Replace("{address}", address);
    /// <summary>
    /// The address is URL encoded, and an empty latlong drops the parameter entirely, e.g.
    /// ("12 Main", "") gives "api/address?address=12%20Main".
    /// </summary>
    public static string GetAddress(string partialAddress, string latlong="") => 
        $"{Address}?address={Uri.EscapeDataString(partialAddress ?? "")}" + (string.IsNullOrEmpty(latlong) ? "" : $"&latlong={latlong}");
    /// <summary>
    /// Integer keys are formatted with ToString, so GetVoterK(42) gives api/voter/42.
    /// </summary>
    public static string GetVoterK(int voterk) => VoterK.Replace("{voterk}", voterk.ToString());
    /// <summary>
    /// When the argument is null, string.Replace removes the placeholder instead of throwing, so
    /// GetArticleArticleK(null) gives api/article/.
    /// </summary>
    public static string GetArticleArticleK(string articleId) => ArticleArticleK.Replace("{articleId}", articleId);
    public static string GetFaqK(string qak) => FaqK.Replace("{qak}", qak);
    public static string GetStoreItemStoreItemK(int storeItemK) => StoreItemStoreItemK.Replace("{storeItemK}", storeItemK.ToString());
    public static string GetSubscriberK(int subscriberK) => SubscriberK.Replace("{subscriberK}", subscriberK.ToString());
    public static string GetIsUpdateInformation(int emailListSubscriberK) =>
        IsUpdateInformation.Replace("{emailListSubscriberK}", emailListSubscriberK.ToString());
    public static string GetSignupFormLocationK(int signupFormLocationK) =>
        SignupFormLocationK.Replace("{signupFormLocationK}", signupFormLocationK.ToString());
    /// <summary>
    /// These string helpers call ToString on the argument first, so a null argument throws
    /// NullReferenceException here instead of leaving an empty segment as the helpers above do.
    /// </summary>
    public static string GetSignupFormK(string signupFormK) =>
        SignupFormK.Replace("{signupFormK}", signupFormK.ToString());
    public static string GetSignupFormMarketingEventK(string marketingEventK) =>
        SignupFormMarketingEventK.Replace("{marketingEventK}", marketingEventK.ToString());
    public static string GetMarketingEventK(string marketingEventK) =>
        MarketingEventK.Replace("{marketingEventK}", marketingEventK.ToString());
    public static string GetNeverBounceCheckOne(string email) => NeverBounceCheckOne.Replace("{email}", email);

    /// <summary>
    /// This fills the singular Partner template, so GetPartner("abc") gives api/partner/abc.
    /// </summary>
    public static string GetPartner(string partnerK) => Partner.Replace("{partnerK}", partnerK);
    public static string GetUSState(string statek) => USState.Replace("{statek}", statek);
    public static string GetPrayForLeaderEmail(string emailAddress) => PrayForLeaderEmail.Replace("{emailAddress}", emailAddress);
}
