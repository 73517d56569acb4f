/*
 * Shows a candidate's contact links of one LinkType as an icon. With no URLs it renders nothing,
 * and with one it renders a CandidateProfileImageLink. With several it renders a tooltip-wrapped
 * image whose click flips _isOpen through ToggleOpen, opening a popover that lists each URL as an
 * anchor. GetNavigationUrl turns each raw value into an href by type and GetTarget picks the
 * anchor target, so both depend on Type being set.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.CandidateProfile;

using IVG.Data.Libs.DbEnums;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate;
public class CandidateProfilePopLinks : IVG_ComponentBase
{
    [Parameter] public List<string> NavigateUrls { get; set; } = [];
    [Parameter] public string Alt { get; set; }
    [Parameter] public string ImageUrl { get; set; } = "";
    [Parameter] public string Title { get; set; }

    [Parameter] public LinkType Type { get; set; }

    /// <summary>
    /// Popover open state. It starts false, changes only through ToggleOpen, and is passed to the
    /// popover's Open parameter on each render.
    /// </summary>
    public bool _isOpen;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // An empty list, which is the default, renders nothing at all.
        if (NavigateUrls.Count == 0)
        {
            return;
        }

        if (NavigateUrls.Count == 1)
        {
            string singleUrl = NavigateUrls.First();
            // With a single URL, an empty image or an empty URL renders nothing instead of falling
            // through to the popover.
            if (ImageUrl == "" || singleUrl == "")
            {
                return;
            }

            builder.OpenComponent<CandidateProfileImageLink>(0);
            builder.AddComponentParameter(1, "ImageUrl", ImageUrl);
            builder.AddComponentParameter(2, "NavigateUrl", GetNavigationUrl(singleUrl));
            builder.AddComponentParameter(3, "Alt", Alt);
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<MudTooltip>(4);
        builder.AddComponentParameter(5, "Text", Title);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(icon =>
        {
            icon.OpenComponent<MudImage>(7);
            icon.AddComponentParameter(8, "Src", ImageUrl);
            icon.AddComponentParameter(9, "Alt", Alt);
            icon.AddComponentParameter(10, "Style", "width:24px;height:24px;");
            // The handler is passed as a plain Action under the name onclick. Clicking the image
            // flips _isOpen, and the popover reads the new value on the next render.
            icon.AddComponentParameter(11, "onclick", (Action)ToggleOpen);
            icon.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudPopover>(12);
        builder.AddComponentParameter(13, "Open", _isOpen);
        builder.AddComponentParameter(14, "Fixed", true);
        builder.AddComponentParameter(15, "Class", "px-4 pt-4");
        builder.AddComponentParameter(16, "AnchorOrigin", Origin.BottomCenter);
        builder.AddComponentParameter(17, "TransformOrigin", Origin.TopCenter);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(popover =>
        {
            popover.OpenElement(19, "div");
            popover.AddAttribute(20, "class", "d-flex flex-column");
            // Each anchor reuses sequence numbers 21 to 26 on every iteration, which Blazor allows
            // inside loops. The visible text is the same prefixed value as the href, so an email
            // shows its mailto: prefix.
            foreach (string navigateUrl in NavigateUrls)
            {
                string href = GetNavigationUrl(navigateUrl);
                popover.OpenElement(21, "a");
                popover.AddAttribute(22, "rel", "nofollow");
                popover.AddAttribute(23, "class", "clear");
                popover.AddAttribute(24, "href", href);
                popover.AddAttribute(25, "target", GetTarget());
                popover.AddContent(26, GetNavigationUrl(navigateUrl));
                popover.CloseElement();
            }
            popover.CloseElement();
        }));
        builder.CloseComponent();
    }

    public void ToggleOpen()
    {
        if (_isOpen)
        {
            _isOpen = false;
        }
        else
        {
            _isOpen = true;
        }
    }

    /// <summary>
    /// Prefixes by Type: Website keeps the value, Email gives "mailto:" plus the value, and Phone
    /// gives "tel:" plus the value. For example, "123" with Phone becomes "tel:123". Any other Type
    /// yields an empty string.
    /// </summary>
    private string GetNavigationUrl(string navigationUrl)
    {
        string url = string.Empty;

        switch (Type)
        {
            case LinkType.Website:
                url = navigationUrl;
                break;
            case LinkType.Email:
                url = "mailto:" + navigationUrl;
                break;
            case LinkType.Phone:
                url = "tel:" + navigationUrl;
                break;
        }

        return url;
    }

    /// <summary>
    /// Every link opens in a new browsing context except email links, which get an empty target and
    /// so open in place.
    /// </summary>
    private string GetTarget()
    {
        string target = "_blank";
        if (Type == LinkType.Email)
        {
            target = "";
        }
        return target;
    }
}
