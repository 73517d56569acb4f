// Stand-in for the maker's data library (IVG.Data): e-mail list subscriber models of the history (VgHistory) data.

using IVG.Data.Models.VgCache;

namespace IVG.Data.Models.VgHistory;

/// <summary>
/// What a subscriber and a pending update of one share: who it is and the districts its address
/// lies in.
/// </summary>
public interface IEmailListSubscriberModel
{
    int EmailListSubscriberK { get; set; }

    string EmailAddress { get; set; }

    /// <summary>
    /// The first and last name, for example "Ann Smith".
    /// </summary>
    string NameFL { get; }

    string FederalHouseDistrict { get; set; }

    string StateSenateDistrict { get; set; }

    string StateHouseDistrict { get; set; }

    string CountyDistrict { get; set; }

    string MunicipalityDistrict { get; set; }

    string SchoolUnifiedDistrict { get; set; }

    string StateBoardOfEducationDistrict { get; set; }

    string JudicialCourtOfAppeals { get; set; }

    string JudicialDistrictCourt { get; set; }
}

/// <summary>
/// A person on the e-mail list. A key of 0 means one not stored yet.
/// </summary>
public class EmailListSubscriberModel : IEmailListSubscriberModel
{
    public int EmailListSubscriberK { get; set; }

    /// <summary>
    /// The sign-up form the person signed up with.
    /// </summary>
    public string SignupFormK { get; set; } = string.Empty;

    public string FirstName { get; set; } = string.Empty;

    public string LastName { get; set; } = string.Empty;

    public string NameFL => $"{FirstName} {LastName}".Trim();

    public string EmailAddress { get; set; } = string.Empty;

    public string EmailType { get; set; } = string.Empty;

    public string PhoneNumber { get; set; } = string.Empty;

    public string PhoneType { get; set; } = string.Empty;

    /// <summary>
    /// The whole normalized address on one line.
    /// </summary>
    public string FullAddress { get; set; } = string.Empty;

    public string Address { get; set; } = string.Empty;

    public string City { get; set; } = string.Empty;

    public string StateK { get; set; } = string.Empty;

    public string Zip { get; set; } = string.Empty;

    public NormalizedAddressModel? NormalizedAddress { get; set; }

    public string FederalHouseDistrict { get; set; } = string.Empty;

    public string StateSenateDistrict { get; set; } = string.Empty;

    public string StateHouseDistrict { get; set; } = string.Empty;

    public string CountyDistrict { get; set; } = string.Empty;

    public string MunicipalityDistrict { get; set; } = string.Empty;

    public string SchoolUnifiedDistrict { get; set; } = string.Empty;

    public string StateBoardOfEducationDistrict { get; set; } = string.Empty;

    public string JudicialCourtOfAppeals { get; set; } = string.Empty;

    public string JudicialDistrictCourt { get; set; } = string.Empty;

    /// <summary>
    /// 0 until the person is to be sent to the CRM, 1 once queued for it.
    /// </summary>
    public int CrmSyncStatusK { get; set; }
}

/// <summary>
/// Changed details a subscriber asked for, kept until the subscriber confirms them by e-mail.
/// </summary>
public class EmailListSubscriberUpdatePendingModel : IEmailListSubscriberModel
{
    public int EmailListSubscriberUpdatePendingK { get; set; }

    /// <summary>
    /// The subscriber the update is for.
    /// </summary>
    public int EmailListSubscriberK { get; set; }

    public string SignupFormK { get; set; } = string.Empty;

    public string FirstName { get; set; } = string.Empty;

    public string LastName { get; set; } = string.Empty;

    public string NameFL => $"{FirstName} {LastName}".Trim();

    public string EmailAddress { get; set; } = string.Empty;

    public string EmailType { get; set; } = string.Empty;

    public string PhoneNumber { get; set; } = string.Empty;

    public string PhoneType { get; set; } = string.Empty;

    public string FullAddress { get; set; } = string.Empty;

    public string Address { get; set; } = string.Empty;

    public string City { get; set; } = string.Empty;

    public string StateK { get; set; } = string.Empty;

    public string Zip { get; set; } = string.Empty;

    public NormalizedAddressModel? NormalizedAddress { get; set; }

    public string FederalHouseDistrict { get; set; } = string.Empty;

    public string StateSenateDistrict { get; set; } = string.Empty;

    public string StateHouseDistrict { get; set; } = string.Empty;

    public string CountyDistrict { get; set; } = string.Empty;

    public string MunicipalityDistrict { get; set; } = string.Empty;

    public string SchoolUnifiedDistrict { get; set; } = string.Empty;

    public string StateBoardOfEducationDistrict { get; set; } = string.Empty;

    public string JudicialCourtOfAppeals { get; set; } = string.Empty;

    public string JudicialDistrictCourt { get; set; } = string.Empty;

    /// <summary>
    /// 0 until the update is confirmed, 1 once it is queued for the CRM.
    /// </summary>
    public int CrmSyncStatusK { get; set; }
}

/// <summary>
/// A subscriber's request for a postcard mailing.
/// </summary>
public class EmailListSubscriberPostcardMailingModel
{
    public int EmailListSubscriberK { get; set; }

    public int PostCardCreativeK { get; set; }

    /// <summary>
    /// The address the postcard was mailed to; 0 for none.
    /// </summary>
    public int PostCardMailingAddressK { get; set; }

    /// <summary>
    /// True when the request came with the person's first sign-up.
    /// </summary>
    public bool IsNewSubscriber { get; set; }

    public DateTime? SignupDate { get; set; }

    public int CrmSyncStatusK { get; set; }
}

/// <summary>
/// A subscriber's link to the partner it came through.
/// </summary>
public class EmailListSubscriberPartnerModel
{
    public int EmailListSubscriberK { get; set; }

    public string? PartnerK { get; set; }
}

/// <summary>
/// A subscriber's sign-up at a marketing event.
/// </summary>
public class EmailListSubscriberMarketingEventModel
{
    public int EmailListSubscriberK { get; set; }

    public string MarketingEventK { get; set; } = string.Empty;

    public DateTime SignupDate { get; set; }

    public int CrmSyncStatusK { get; set; }
}
