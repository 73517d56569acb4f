// Stand-in for the maker's data library (IVG.Data): voter and visit models of the history (VgHistory) data.

namespace IVG.Data.Models.VgHistory;

/// <summary>
/// A visitor of the site with the address it last looked up ("mr" = most recent) and its visits.
/// </summary>
public record VoterModel
{
    public int VoterK { get; set; }

    public string? Email { get; set; }

    public DateTime FirstVisit { get; set; }

    public DateTime LastVisit { get; set; }

    public string mrPartnerK { get; set; } = string.Empty;

    public string? mrCulture { get; set; }

    /// <summary>
    /// How the voter most recently came to the site.
    /// </summary>
    public string mrReferralType { get; set; } = string.Empty;

    public string mrAddress { get; set; } = string.Empty;

    public string mrCity { get; set; } = string.Empty;

    public string mrState { get; set; } = string.Empty;

    public string mrZip { get; set; } = string.Empty;

    public string mrCounty { get; set; } = string.Empty;

    /// <summary>
    /// The most recent address as the address service matched it.
    /// </summary>
    public string mrMatchedAddr { get; set; } = string.Empty;

    /// <summary>
    /// Latitude of the most recent address; null when it was not geocoded.
    /// </summary>
    public decimal? mrLat { get; set; }

    public decimal? mrLon { get; set; }

    public List<VisitModel> Visits { get; set; } = new();
}

/// <summary>
/// One visit of a voter to the site.
/// </summary>
public class VisitModel
{
    public int VisitK { get; set; }

    public int VoterK { get; set; }

    public int? EmailListSubscriberK { get; set; }

    public DateTime TimeStamp { get; set; }

    public string PartnerK { get; set; } = string.Empty;

    public string? MatchedAddr { get; set; }

    public string? ReferralType { get; set; }

    public string? ReferringURL { get; set; }

    public string? Browser { get; set; }

    public string? IP { get; set; }

    public bool IsBot { get; set; }

    public string? Culture { get; set; }
}

/// <summary>
/// A page viewed during a visit.
/// </summary>
public class VisitPageModel
{
    public int VisitK { get; set; }

    public int WebPageK { get; set; }

    public string? StateK { get; set; }

    public int? ElecK { get; set; }

    public int? CandidateK { get; set; }

    public int? ArticleK { get; set; }

    public string? DonationPageName { get; set; }

    public string? AcquisitionSource { get; set; }

    public string? ExtraInformation { get; set; }

    /// <summary>
    /// Whether the voter is remembered across visits.
    /// </summary>
    public bool IsPersistentVoter { get; set; }
}

/// <summary>
/// A race viewed during a visit.
/// </summary>
public class VisitRaceModel
{
    public int VisitK { get; set; }

    public int ElecK { get; set; }

    public int RaceK { get; set; }

    public bool IsPersistentVoter { get; set; }
}

/// <summary>
/// A contact made during a visit, for example a sign-up.
/// </summary>
public class VisitContactModel
{
    public int VisitK { get; set; }

    /// <summary>
    /// For example "SignUp".
    /// </summary>
    public string ContactType { get; set; } = string.Empty;

    public string? Email { get; set; }

    public string? Reference { get; set; }

    public string? PartnerK { get; set; }

    public int CrmSyncStatusK { get; set; }
}
