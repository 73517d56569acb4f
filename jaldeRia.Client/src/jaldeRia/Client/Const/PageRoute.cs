namespace jaldeRia.Client.Const;

/// <summary>
/// Represents all available IVG page routes.
/// </summary>
public record PageRoute
{
    #region FIELDS

    /// <summary>
    /// Root or empty page.
    /// </summary>
    public const string Root = "/"; // Standard Base Syntax.

    /// <summary>
    /// Index or home page.
    /// </summary>
    public const string Home = "/home"; // Standard Base Syntax.

    /// <summary>
    /// Index or home page.
    /// </summary>
    public const string Index = "/index"; // Legacy Base Syntax.

    /// <summary>
    /// Site map page.
    /// </summary>
    public const string SiteMap = "/sitemap"; // Standard Base Syntax.

    /// <summary>
    /// Donate page with optional parameters.
    /// </summary>
    public const string DonateParams = "/donate/{year?}/{title?}/{edition?}";
    /// <summary>
    /// Give page with optional parameters.
    /// </summary>
    public const string GiveParams = "/give/{year?}/{title?}/{edition?}";
    /// <summary>
    /// Donate page.
    /// </summary>
    public const string Donate = "/donate"; // Standard Base Syntax.
    /// <summary>
    /// Give page.
    /// </summary>
    public const string Give = "/give"; // Standard Base Syntax.
    /// <summary>
    /// Donate Now or Give Now
    /// </summary>
    public const string DonateGive = "/donate/give-now"; // Standard Base Syntax.

    /// <summary>
    /// VG Search Page.
    /// </summary>
    public const string Search = "/search"; // Standard Base Syntax.

    /// <summary>
    /// Signup.
    /// </summary>
    public const string Signup = "/signup"; // Standard Base Syntax.

    /// <summary>
    /// Virtuous.
    /// </summary>
    public const string SignupVirtuous = "/signup/virtuous"; // Standard Base Syntax.

    /// <summary>
    /// Postcard Page.
    /// </summary>
    public const string Postcard = "/postcard"; // Standard Base Syntax.

    /// <summary>
    /// About us page.
    /// </summary>
    public const string AboutUs = "/about"; // Standard Base Syntax.

    /// <summary>
    /// About our team fragment.
    /// </summary>
    public const string AboutOurTeam = "/about#our_team"; // Standard Base Syntax.

    /// <summary>
    /// About our research fragment.
    /// </summary>
    public const string AboutOurResearch = "/about#our_research"; // Standard Base Syntax.

    /// <summary>
    /// Contact us page.
    /// </summary>
    public const string ContactUs = "/contact-us"; // Standard Base Syntax.

    /// <summary>
    /// Impact network page.
    /// </summary>
    public const string ImpactNetwork = "/impact-network"; // Standard Base Syntax.

    /// <summary>
    /// Privacy policy page.
    /// </summary>
    public const string PrivacyPolicy = "/privacy"; // Standard Base Syntax.

    /// <summary>
    /// Act page.
    /// </summary>
    public const string Act = "/act"; // Standard Base Syntax.

    /// <summary>
    /// Act panelist page.
    /// </summary>
    public const string ActPanelist = "/act/panelist"; // Standard Base Syntax.

    /// <summary>
    /// Act become panelist page.
    /// </summary>
    public const string ActBecomePanelist = "/act/become-panelist"; // Standard Base Syntax.

    /// <summary>
    /// Act become panelist page.
    /// </summary>
    public const string BecomePanelist = "/become-panelist"; // Legacy Base Syntax.

    /// <summary>
    /// Act church page.
    /// </summary>
    public const string ActChurch = "/act/church"; // Standard Base Syntax.

    /// <summary>
    /// Act church outreach page.
    /// </summary>
    public const string ActChurchOutreach = "/act/church-outreach"; // Standard Base Syntax.

    /// <summary>
    /// Act church outreach page.
    /// </summary>
    public const string ChurchOutreach = "/church-outreach"; // Legacy Base Syntax.

    /// <summary>
    /// Act neighborhood page.
    /// </summary>
    public const string ActNeighborhood = "/act/neighborhood"; // Standard Base Syntax.

    /// <summary>
    /// Act neighborhood outreach page.
    /// </summary>
    public const string ActNeighborhoodOutreach = "/act/neighborhood-outreach"; // Standard Base Syntax.

    /// <summary>
    /// Act neighborhood outreach page.
    /// </summary>
    public const string NeighborhoodOutreach = "/neighborhood-outreach"; // Legacy Base Syntax.

    /// <summary>
    /// Act partner application page.
    /// </summary>
    public const string PartnerApplication = "/act/partner-application"; // Standard Base Syntax.

    /// <summary>
    /// Act pray for leaders page.
    /// </summary>
    public const string ActPFL = "/act/pfl"; // Standard Base Syntax.

    /// <summary>
    /// Act pray for leaders page.
    /// </summary>
    public const string PFL = "/pfl"; // Legacy Base Syntax.

    /// <summary>
    /// Act pray for leaders page.
    /// </summary>
    public const string PrayForLeaders = "/pray-for-leaders"; // Legacy Base Syntax.

    /// <summary>
    /// Act pray for leaders unsubscribe page.
    /// </summary>
    public const string PrayForLeadersUnsubscribe = "/pfl-unsubscribe"; // Legacy Base Syntax.

    /// <summary>
    /// Demo styles page.
    /// </summary>
    public const string DemoStyles = "/demo/styles"; // Standard Base Syntax.

    /// <summary>
    /// Demo gauges page.
    /// </summary>
    public const string DemoGauges = "/demo/gauges"; // Standard Base Syntax.

    /// <summary>
    /// FAQ page.
    /// </summary>
    public const string FAQ = "/faq"; // Standard Base Syntax.

    /// <summary>
    /// Evaluations page.
    /// </summary>
    public const string FaqCandidateEvaluations = "/candidate-evaluations"; // Standard Base Syntax.

    /// <summary>
    /// Issues page.
    /// </summary>
    public const string Issues = "/issue"; // Standard Base Syntax.

    /// <summary>
    /// Issues page.
    /// </summary>
    public const string IssueArticle = "/issue/{articleK:int=10}"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix page.
    /// </summary>
    public const string VoterGuide = "/teltanix"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for election page.
    /// </summary>
    public const string VoterGuideElection = "/teltanix/eleck/{eleck:int}"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for election, for state page.
    /// </summary>
    public const string VoterGuideElectionState = "/teltanix/eleck/{eleck:int}/state/{statek}"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for state page.
    /// </summary>
    public const string VoterGuideState = "/teltanix/state/{statek}"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for state, for election page.
    /// </summary>
    public const string VoterGuideStateElection = "/teltanix/state/{statek}/eleck/{eleck:int}"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for presidential page.
    /// </summary>
    public const string VoterGuidePresidential = "/teltanix/presidential"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for presidential, for year page.
    /// </summary>
    public const string VoterGuidePresidentialYear = "/teltanix/presidential/year/{year:int}"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix Preview for election page.
    /// </summary>
    public const string VoterGuidePreviewElection = "/teltanix/preview/eleck/{eleck:int}"; // Standard Base Syntax.

    /// <summary>
    /// All In State page.
    /// </summary>
    public const string AllInState = "/all-in-state/{statek}";

    /// <summary>
    /// TeltaNix for election page part.
    /// </summary>
    public const string VoterGuideElectionPart = "eleck"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for election, for state page part.
    /// </summary>
    public const string VoterGuideElectionStatePart = "state"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix for presidential page part.
    /// </summary>
    public const string VoterGuidePresidentialPart = "presidential"; // Standard Base Syntax.

    /// <summary>
    /// TeltaNix preview page part.
    /// </summary>
    public const string VoterGuidePreviewPart = "preview"; // Standard Base Syntax.

    /// <summary>
    /// All in State page part.
    /// </summary>
    public const string AllInStatePart = "all-in-state"; // Standard Base Syntax.

    /// <summary>
    /// Ballot Measure page. 
    /// </summary>
    public const string BallotMeasure = "/ballotmeasure"; // Standard Base Syntax.

    /// <summary>
    /// Ballot Measure election page.
    /// </summary>
    public const string BallotMeasureElection = "/ballotmeasure/{ballotmeasureK:int}/election/{eleck:int}"; //  Standard Base Syntax.

    /// <summary>
    /// Candidates page. 
    /// </summary>
    public const string Candidate = "/candidate"; // Standard Base Syntax.

    /// <summary>
    /// Candidate page. 
    /// </summary>
    public const string CandidateCank = "/candidate/{CanK}"; // Standard Base Syntax.

    /// <summary>
    /// Candidate page. 
    /// </summary>
    public const string CandidateRaceElection = "/candidate/{CanK:int}/race/{RaceK:int}/election/{eleck:int}"; // Standard Base Syntax.
    /// <summary>
    /// Candidate Preview page
    /// </summary>
    public const string CandidatePreviewCanRaceElec = "/candidate/preview/{CanK:int}/race/{RaceK:int}/election/{eleck:int}"; //Standard Base Syntax.
    /// <summary>
    /// OLD Candidate Preview page
    /// </summary>
    public const string CandidatePreviewLegacy = "/preview/candidate"; //Standard Base Syntax.


    /// <summary>
    /// Insights page. 
    /// </summary>
    public const string Insights = "/insights"; // Standard Base Syntax.

    /// <summary>
    /// Insights article page. 
    /// </summary>
    public const string InsightsArticle = "/insights/{articleK:int?}"; // Standard Base Syntax.

    /// <summary>
    /// Insights page name.
    /// </summary>
    public const string InsightsPageName = "/insights/{pagename}";

    /// <summary>
    /// News page.
    /// </summary>
    public const string News = "/news"; // Standard Base Syntax.

    /// <summary>
    /// News page name.
    /// </summary>
    public const string NewsPageName = "/news/{pagename}";

    /// <summary>
    /// Not found page.
    /// </summary>
    public const string NotFound = "/404"; // Standard Base Syntax.

    /// <summary>
    /// Print ballot overlay.
    /// </summary>
    public const string PrintBallot = "/print-ballot";


    #endregion FIELDS

    #region METHODS

    /// <summary>
    /// Get the state teltanix route for a specified jurisdiction.
    /// </summary>
    /// <param name="state">A string representing jurisdiction route name, i.e. nh</param>
    /// <returns></returns>
    public static string GetStateVoterGuideRoute(string state)
    {
        // A plain text substitution with no escaping. A state of "nh" gives
        // "/teltanix/state/nh".
        return VoterGuideState.Replace("{statek}", state);
    }

    /// <summary>
    /// Get ballot measure route for a specified ballot measure and election.
    /// </summary>
    /// <param name="ballotMeasureK"></param>
    /// <param name="elecK"></param>
    /// <returns></returns>

    public static string GetBallotMeasureElection(int ballotMeasureK, int elecK)
    {
            // The placeholders must match the route template exactly, constraint included, or
            // Replace leaves them unchanged. For example, 12 and 345 give
            // "/ballotmeasure/12/election/345".
            return BallotMeasureElection
                .Replace("{ballotmeasureK:int}", ballotMeasureK.ToString())
                .Replace("{eleck:int}", elecK.ToString());
    }

    /// <summary>
    /// Get election teltanix route for a specified election.
    /// </summary>
    /// <param name="eleck"></param>
    /// <returns></returns>
    public static string GetElectionVoterGuideRoute(int eleck)
    {
        // The value 7 gives "/teltanix/eleck/7". Negative numbers are kept with their sign, and
        // the route's int constraint will accept them.
        return VoterGuideElection.Replace("{eleck:int}", eleck.ToString());
    }
    /// <summary>
    /// Get election teltanix route for a specified election based off of the address parameter.
    /// </summary>
    /// <param name="eleck"></param>
    /// <param name="address"></param>
    /// <returns></returns>
    public static string? GetElectionVoterGuideForAddressRoute(int eleck, string address)
    {
        // The address is URL encoded, so spaces, '&' or '#' stay part of the value the page
        // receives. For example, 7 and "x" give
        // "/teltanix/eleck/7?address=x".
        string route = VoterGuideElection.Replace("{eleck:int}", eleck.ToString());
        string query = "?address="+System.Uri.EscapeDataString(address);
        return route+query;
    }
    /// <summary>
    /// Get presidential teltanix route for a specified year.
    /// </summary>
    /// <param name="year"></param>
    /// <returns></returns>
    public static string GetVoterGuidePresidentialYear(int year)
    {
        // The value 2024 gives "/teltanix/presidential/year/2024".
        return VoterGuidePresidentialYear.Replace("{year:int}", year.ToString());
    }

    /// <summary>
    /// Get issue page with a specified article[kiosk] opened.
    /// </summary>
    /// <param name="articlek"></param>
    /// <returns></returns>
    public static string GetIssueRoute(int articlek)
    {
        // The placeholder text includes the default "=10", so it has to stay the same as
        // IssueArticle. The value 5 gives "/issue/5".
        return IssueArticle.Replace("{articleK:int=10}", articlek.ToString());
    }

    /// <summary>
    /// Gets the candidate route for a Can_K, Race_K and Elec_K
    /// </summary>
    /// <param name="cank"></param>
    /// <param name="racek"></param>
    /// <param name="eleck"></param>
    /// <returns></returns>

    public static string GetCandidateRaceElectionRoute(int cank, int racek, int eleck)
    {
        // The values 1, 2 and 3 give "/candidate/1/race/2/election/3". The placeholder names are
        // case sensitive ("CanK", "RaceK", "eleck").
        return CandidateRaceElection
                .Replace("{CanK:int}", cank.ToString())
                .Replace("{RaceK:int}", racek.ToString())
                .Replace("{eleck:int}", eleck.ToString());
    }
    /// <summary>
    /// Builds the preview form of the candidate route. The values 1, 2 and 3 give
    /// "/candidate/preview/1/race/2/election/3".
    /// </summary>
    public static string GetCandidatePreviewCanRaceElecRoute(int cank, int racek, int eleck)
    {
        return CandidatePreviewCanRaceElec
                .Replace("{CanK:int}", cank.ToString())
                .Replace("{RaceK:int}", racek.ToString())
                .Replace("{eleck:int}", eleck.ToString());
    }

    /// <summary>
    /// Get article page for the specified article[kiosk].
    /// </summary>
    /// <param name="articlek"></param>
    /// <returns></returns>
    public static string VoterInsightsArticleRoute(int articlek)
    {
        // The placeholder includes the optional marker "?". The value 9 gives "/insights/9".
        return InsightsArticle.Replace("{articleK:int?}", articlek.ToString());
    }

    #endregion METHODS
}
