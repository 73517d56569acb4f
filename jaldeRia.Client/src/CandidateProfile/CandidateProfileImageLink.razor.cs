/*
 * Renders an image wrapped in a link whose address and target depend on the link type.
 * GetNavigationUrl builds a mailto or tel address, or passes web addresses through GetWebUrl,
 * which keeps only relative or http/https values. FormatLayout turns the layout enum into a
 * lowercase, hyphenated name.
 */
using IVG.Data.Libs.DbEnums;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.CandidateProfile;
public partial class CandidateProfileImageLink
{
    public enum LayoutEnum
    {
        Fill = 0,
        Fixed = 1,
        Fixed_Height = 2,
        Flex_Item = 3,
        Intrinsic = 4,
        Nodisplay = 5,
        Responsive = 6,
    }

    [Parameter]
    public string ImageUrl { get; set; } = "";

    [Parameter]
    public string NavigateUrl { get; set; } = "";

    [Parameter]
    public LayoutEnum Layout { get; set; } = LayoutEnum.Fixed;

    [Parameter]
    public string Width { get; set; } = "24";

    [Parameter]
    public string Height { get; set; } = "24";

    [Parameter]
    public string Alt { get; set; }

    [Parameter]
    public string Title { get; set; }

    [Parameter]
    public LinkType Type { get; set; }

    public string FormatLayout(LayoutEnum layout)
    {
        // Fixed_Height becomes "fixed-height" and Flex_Item becomes "flex-item".
        return layout.ToString().Replace('_', '-').ToLower();
    }


    private string GetNavigationUrl()
    {
        var url = string.Empty;
        // Any LinkType other than Url, Email or Phone leaves the URL empty.
        switch (Type)
        {
            case LinkType.Url:
                url = GetWebUrl(NavigateUrl);
                break;
            case LinkType.Email:
                url = $"mailto:{NavigateUrl}";
                break;
            case LinkType.Phone:
                url = $"tel:{NavigateUrl}";
                break;
        }
        return url;
    }

    private static string GetWebUrl(string value)
    {
        // The scheme is checked on a copy with whitespace and control characters removed, but the
        // value returned is the untouched input.
        var compact = new string(value.Where(c => !char.IsControl(c) && !char.IsWhiteSpace(c)).ToArray());
        var colon = compact.IndexOf(':');
        var delimiter = compact.IndexOfAny(new[] { '/', '?', '#' });
        // No colon, or a '/', '?' or '#' before the first colon, counts as no scheme, so "/a:b" is
        // returned as is.
        if (colon < 0 || (delimiter >= 0 && delimiter < colon))
            return value;

        var scheme = compact.Substring(0, colon);
        if (scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase) ||
            scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            return value;

        return string.Empty;
    }

    private string GetTarget()
    {
        var target = "_blank";
        // Email links get no target; every other type opens with "_blank".
        if (Type == LinkType.Email)
            target = string.Empty;

        return target;
    }
}
