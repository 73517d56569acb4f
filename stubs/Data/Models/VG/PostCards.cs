// Stand-in for the maker's data library (IVG.Data): postcard mailing models of the working (VG) data.

namespace IVG.Data.Models.VG;

/// <summary>
/// A postcard design and the page it leads to.
/// </summary>
public class PostCardCreativeModel
{
    public int PostCardCreativeK { get; set; }

    /// <summary>
    /// The name of the page the postcard points readers to.
    /// </summary>
    public string PageName { get; set; } = string.Empty;

    public DateTime CreatedDateTime { get; set; }

    public PostCardLandingPageModel? PostCardLandingPage { get; set; }
}

/// <summary>
/// The texts of a postcard's landing page and sign-up popup, and the premium offered.
/// </summary>
public class PostCardLandingPageModel
{
    public string? PageHeading { get; set; }

    public string? PageBlurb { get; set; }

    public string? PopupHeading { get; set; }

    public string? PopupBlurb { get; set; }

    public string? PopupButtonText { get; set; }

    public PostCardPremiumModel? PostCardPremium { get; set; }
}

/// <summary>
/// A premium offered on a landing page, as HTML.
/// </summary>
public class PostCardPremiumModel
{
    public string Html { get; set; } = string.Empty;
}

/// <summary>
/// An address a postcard was mailed to.
/// </summary>
public class PostCardMailingAddressModel
{
    public int PostCardMailingAddressK { get; set; }

    public string StreetAddress { get; set; } = string.Empty;

    public string City { get; set; } = string.Empty;

    public string State { get; set; } = string.Empty;

    public string Zip { get; set; } = string.Empty;

    /// <summary>
    /// The whole address on one line, for example "1 Main St, Austin, TX 78701".
    /// </summary>
    public string SingleLineAddress => string.Join(", ",
        new[] { StreetAddress, City, $"{State} {Zip}".Trim() }.Where(x => !string.IsNullOrWhiteSpace(x)));
}
