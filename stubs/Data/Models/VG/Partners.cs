// Stand-in for the maker's data library (IVG.Data): partner models of the working (VG) data.

namespace IVG.Data.Models.VG;

/// <summary>
/// An organization partnering with the voter guide, with the addresses of its logos.
/// </summary>
public class PartnerModel
{
    /// <summary>
    /// Where the partners' logos are kept; outside production the host takes a prefix such as
    /// "test.".
    /// </summary>
    private const string LogoHost = "images.tordevik.example";

    public string PartnerK { get; set; } = string.Empty;

    /// <summary>
    /// The partner's name.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public string? HomeUrl { get; set; }

    public string? PartnerBlurb { get; set; }

    /// <summary>
    /// The partner's level (a PartnerType value, for example 70 for the state partner).
    /// </summary>
    public int PartnerTypeK { get; set; }

    public PartnerTypeModel PartnerType { get; set; } = new();

    public bool? IsActive { get; set; }

    public static string LogoBwUrl(string partnerK, string prefix) => LogoUrl(partnerK, prefix, "bw", null);

    public static string LogoColorUrl(string partnerK, string prefix) => LogoUrl(partnerK, prefix, "color", null);

    public static string LogoLargeUrl(string partnerK, string prefix) => LogoUrl(partnerK, prefix, "large", null);

    /// <summary>
    /// The logo for the top of the page, in the reader's language.
    /// </summary>
    public static string LogoBannerUrl(string partnerK, string prefix, string? cultureInfoK) => LogoUrl(partnerK, prefix, "banner", cultureInfoK);

    /// <summary>
    /// The logo that credits the partner on a voter guide, in the reader's language.
    /// </summary>
    public static string LogoAttributionUrl(string partnerK, string prefix, string? cultureInfoK) => LogoUrl(partnerK, prefix, "attribution", cultureInfoK);

    /// <summary>
    /// For example partner "ABC" with prefix "test." and kind "color" gives
    /// "https://test.images.tordevik.example/partners/abc/logo-color.png"; a Spanish (es-US)
    /// logo ends in "_ES".
    /// </summary>
    private static string LogoUrl(string? partnerK, string? prefix, string kind, string? cultureInfoK)
    {
        var language = string.Equals(cultureInfoK?.Trim(), "es-US", StringComparison.OrdinalIgnoreCase) ? "_ES" : "";
        var partner = Uri.EscapeDataString((partnerK ?? string.Empty).Trim().ToLowerInvariant());
        return $"https://{prefix}{LogoHost}/partners/{partner}/logo-{kind}{language}.png";
    }
}

/// <summary>
/// A partner level, for example "Gold Partner".
/// </summary>
public class PartnerTypeModel
{
    public int PartnerTypeK { get; set; }

    public string Text { get; set; } = string.Empty;
}
