namespace jaldeRia.Shared.Services.Voter;

/// <summary>
/// Record type, so equality compares every property. Because FirstVisit and LastVisit default to
/// DateTime.UtcNow at construction, two otherwise identical instances made at different moments are
/// not equal. The two defaults are read separately and may differ slightly. Unset keys stay null,
/// while ReferralType, UserAgent, ReferringURL and IP start empty rather than null.
/// </summary>
public record VoterRequestModel
{

    /// <summary>
    /// Voter Primary Key
    /// </summary>
    public int? VoterK { get; set; } = null;

    /// <summary>
    /// Email List Subscriber Primary Key
    /// </summary>
    public int? SubscriberK { get; set; } = null;

    /// <summary>
    /// the referral type
    /// </summary>
    public string ReferralType { get; set; } = string.Empty;

    /// <summary>
    /// the User-Agent header
    /// </summary>
    public string UserAgent { get; set; } = string.Empty;

    /// <summary>
    /// The referring URL is given to the website when the user clicks a link that points there.
    /// For example, when a user clicks a link to a website, the URL of the webpage that the user is currently on is given to the website that they are going to.
    /// </summary>
    public string ReferringURL { get; set; } = string.Empty;

    /// <summary>
    /// Client IP address -- ip address string, v4 or v6. read: ipv4or6 adr
    /// </summary>
    public string IP { get; set; } = string.Empty;

    /// <summary>
    /// Is this a bot? true/false
    /// </summary>
    public bool IsBot { get; set; }

    /// <summary>
    /// Culture (en-US, es-US)
    /// </summary>
    public string? CultureInfoK { get; set; }

    /// <summary>
    /// PartnerPlatform this voter uses
    /// </summary>
    public string? PartnerK { get; set; }

    /// <summary>
    /// Email of voter
    /// </summary>
    public string? Email { get; set; }

    /// <summary>
    /// Street Address
    /// </summary>
    public string? Address { get; set; }

    /// <summary>
    /// state
    /// </summary>
    public string? State { get; set; }

    /// <summary>
    /// Number of retries
    /// </summary>
    public int RetryCount { get; set; } = 0;

    /// <summary>
    ///  Time stamp. Date/time of first visit
    /// </summary>
    public DateTime FirstVisit { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// Last visit
    /// </summary>
    public DateTime LastVisit { get; set; } = DateTime.UtcNow;

}
