using System.Text;

namespace jaldeRia.Client.Components._Shared;

/// <summary>
/// Icon markup shared by the pages. Each method returns markup text, which callers render with
/// AsMarkupString.
/// </summary>
public static class IVG_Icons
{
    /// <summary>
    /// The site logo from /images/ivg-logo.svg, drawn <paramref name="size"/> pixels high with its
    /// width following the image's own proportions.
    /// </summary>
    public static string IVG_Logo(int size, string? cssClass = null)
    {
        var classAttribute = string.IsNullOrWhiteSpace(cssClass) ? "" : $" class=\"{cssClass}\"";
        return $"<img src=\"/images/ivg-logo.svg\" alt=\"iVG\" style=\"height: {size}px; width: auto;\"{classAttribute} />";
    }

    /// <summary>
    /// Turns a base64-encoded SVG (a bare base64 string or a data URL such as
    /// "data:image/svg+xml;base64,...") into the SVG markup. A null or empty value, or one that is
    /// not base64, gives an empty string, so the icon simply shows nothing.
    /// </summary>
    public static string ConvertFromBase64ToSvg(string? base64)
    {
        if (string.IsNullOrWhiteSpace(base64))
            return string.Empty;

        var data = base64.Trim();
        var comma = data.IndexOf(',');
        if (data.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && comma >= 0)
            data = data[(comma + 1)..];

        try
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(data));
        }
        catch (FormatException)
        {
            return string.Empty;
        }
    }
}
