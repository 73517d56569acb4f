// Stand-in for the maker's data library (IVG.Data.Libs): the enums that mirror the database's
// lookup keys (DbEnums). Only the members the site's code names are listed; the numbers are the
// keys stored in the data (see the seed file).

namespace IVG.Data.Libs.DbEnums;

/// <summary>The page a visit was logged on (VisitT.WebPageK).</summary>
public enum WebPage
{
    Home = 1,
    UserVoterGuide = 2,
    VoterGuideHomePage = 3,
    VoterGuideLandingPage = 4,
    PresidentialHomePage = 5,
    NoCurrentActiveElection = 6,
    OutsideOfScheduling = 7,
    VoterGuideInvalidAddress = 8,
    VoterGuideNoAddress = 9,
    CandidateProfile = 10,
    BallotMeasureDetail = 11,
    PrintMyBallot = 12,
    Search = 13,
    Faq = 14,
    VoterInsightsArticle = 15,
    IssueArticle = 16,
    Signup = 17,
    Donate = 18,
    AboutUs = 19,
    ContactUsPage = 20,
    PrivacyPolicy = 21,
    ImpactNetwork = 22,
    SiteMap = 23,
    TakeActionLandingPage = 24,
    BecomePanelist = 25,
    ChurchOutreach = 26,
    NeighborhoodOutreach = 27,
    PostcardMailing = 28,
    PARTNER_APPLICATION = 29,
    PRAY_FOR_LEADERS = 30,
    PRAY_FOR_LEADERS_UNSUBSCRIBE = 31,
    DemoImages = 90,
    DemoStyles = 91,
    Test = 99,
}

/// <summary>Where on the site a sign-up form is shown (SignupFormLocationT key).</summary>
public enum SignupFormLocation
{
    Body = 1,
    Popup = 2,
    TimedPopup = 3,
    HomePage = 4,
    VoterGuide = 5,
    VoterGuideNoAddress = 6,
    WorkingOnPage = 7,
    CandidateProfile = 8,
    BallotMeasureDetail = 9,
    SearchPage = 10,
    FaqPage = 11,
    VoterInsightsLandingPage = 12,
    ImpactNetworkPage = 13,
    ActLandingPage = 14,
    BecomePanelistPage = 15,
    ChurchOutreach = 16,
    NeighborhoodOutreach = 17,
}

/// <summary>How far an election's guide is published (ElecF.ElecPublishTypeK).</summary>
public enum ElecPublishType
{
    CandidateList = 1,
    CandidateResearch = 2,
    CandidatesOnly = 5,
    Profiles = 10,
    Research = 20,
    Ratings = 30,
    Preliminary__PreElectionDay = 40,
    Final_PostElectionDay = 50,
    ToBeDetermined = 60,
}

/// <summary>Whether an election is shown as a regular or a special election.</summary>
public enum ElecDisplayType
{
    NonSpecial = 0,
    Special = 1,
}

/// <summary>The kind of a candidate's contact link.</summary>
public enum LinkType
{
    // A link given no type is a web address: the components treat the default as one.
    Website = 0,
    Url = Website,
    Email = 3,
    Phone = 4,
}

/// <summary>The kind of an outside CRM form.</summary>
public enum CrmFormType
{
    CrmDonationForm = 1,
}

/// <summary>The kind of a ballot measure note (its info section).</summary>
public enum BallotMeasureInfoType
{
    Analysis = 1,
    Argument = 2,
    FinancialInformation = 3,
    OtherInformation = 4,
}

/// <summary>Candidate data sections (CanDataF question/note section keys).</summary>
public enum QuesT
{
}

/// <summary>What a partner does for the site (PartnerT.PartnerTypeK).</summary>
public enum PartnerType
{
    Other = 10,
    OfferAd = 30,
    ProvideMedia = 40,
    BannerCampaign = 60,
    HoldCampaign = 70,
}

/// <summary>Events written to the event log.</summary>
public enum Event
{
    NONE = 0,
    WritingConfiguration = 1,
    SIGNUP_FORM_TASK_INITIATED = 10,
    SIGNUP_FORM_TASK_COMPLETED = 11,
    Search_Candidate = 20,
    Search_Election = 21,
}

/// <summary>Log channel of an event-log entry.</summary>
public enum LogId
{
    NoLogging = 0,
}

/// <summary>Who caused an event-log entry.</summary>
public enum UserId
{
    Voter = 0,
}

/// <summary>Events in the life of a queued email (EmailRecipientLogT.EmailEventK).</summary>
public enum EmailEvent
{
    QUEUED = 1,
}

/// <summary>Office types of voting districts (VotingDistrict.OfficeTypeK).</summary>
public enum OfficeType
{
    USHouse = 5,
    StateSuperintendent = 10,
    WISenateDistrict = 20,
    WIAssemblyDistrict = 21,
    CircuitCourt = 30,
    CountyBoard = 40,
    CountySupervisor = 41,
    CountySchool = 42,
    TownBoard = 50,
    TownChair = 51,
    TownSchool = 52,
    VillageSchool = 53,
}

/// <summary>The issues that have an issue article page.</summary>
public enum IssueArticle
{
    RightToLife = 1,
    ReligiousLiberty = 2,
    NationalDefense = 3,
    Healthcare = 4,
    Economy = 5,
    BorderSecurity = 6,
}
