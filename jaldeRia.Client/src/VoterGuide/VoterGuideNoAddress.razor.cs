/*
 * Renders the page shown when a voter has no address on record. It emits a visit log entry first,
 * then one of two hero sections chosen by screen width. Each hero holds the page's hero title and
 * a MyVoterGuide address lookup. Map, act and signup banners follow the hero. All visible text
 * comes from the cascaded page content, so an ancestor must supply it before the first render.
 * OnParametersSetAsync only tracks the current voter key, and the markup does not depend on that
 * key.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.GetInvolved;
using jaldeRia.Client.Components._Shared.MapBanner;
using jaldeRia.Client.Components._Shared.MyVoterGuide;
using jaldeRia.Client.Components._Shared.SignupBanner;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide;

public class VoterGuideNoAddress : IVG_ComponentBase
{
    [CascadingParameter] private VoterGuideModel _voterGuide { get; set; }
    /// <summary>
    /// Supplies every piece of visible text here: the hero title in both layouts, the subtitle
    /// (wide layout only) and the act banner header. It is dereferenced during rendering without a
    /// null check, so it must be cascaded before the first render.
    /// </summary>
    [CascadingParameter] private VoterGuidePageContent _pageContent { get; set; }
    /// <summary>
    /// Holds the voter key seen on the last parameter pass; -1 is its value before any pass has
    /// run.
    /// </summary>
    private int _key = -1;
    private IVG.Data.Models.VG.SocialMediaContentModel _socialMediaContent { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // If the voter in AppState is unchanged since the last pass, this returns without touching
        // the key; otherwise it records the new one. Example: _key is -1 and VoterK is 42, so _key
        // becomes 42, and a later pass with 42 takes the early return.
        if (_key == AppState.Voter.VoterK) return;
        _key = AppState.Voter.VoterK;
    }

    /// <summary>
    /// Both hero layouts call this, so changing the path changes the background on wide and narrow
    /// screens alike.
    /// </summary>
    private string GetHeroImage() => "images/teltanix/Voting-Address_all-states.jpg";

    /// <summary>
    /// Sequence numbers are hand-assigned constants that keep rising through the nested fragments,
    /// from 0 to 74. Blazor's diffing matches frames by these numbers, so each must stay unique and
    /// tied to its source position when frames are added or moved.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Logged before anything else, with this page's identifier and a fixed note that no
        // address information exists.
        builder.OpenComponent<LogVisit>(0);
        builder.AddComponentParameter(1, "WebPageK", WebPage.VoterGuideNoAddress);
        builder.AddComponentParameter(2, "ExtraInformation", "There isn't any address information available.");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        // Wide screens
        builder.OpenComponent<MudHidden>(4);
        builder.AddComponentParameter(5, "Breakpoint", Breakpoint.MdAndUp);
        builder.AddComponentParameter(6, "Invert", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(hidden =>
        {
            hidden.OpenComponent<ImageBackground>(8);
            hidden.AddComponentParameter(9, "ImgSrc", GetHeroImage());
            hidden.AddComponentParameter(10, "DarkenImage", true);
            hidden.AddComponentParameter(11, "FullWidth", true);
            hidden.AddAttribute(12, "ChildContent", (RenderFragment)(background =>
            {
                background.OpenComponent<MudStack>(13);
                background.AddComponentParameter(14, "Class", "color-white");
                background.AddComponentParameter(15, "Style", "height: 100%;");
                background.AddComponentParameter(16, "AlignItems", (AlignItems?)AlignItems.Center);
                background.AddComponentParameter(17, "Justify", (Justify?)Justify.SpaceAround);
                background.AddAttribute(18, "ChildContent", (RenderFragment)(stack =>
                {
                    // The empty div counts as a stack item of its own. SpaceAround therefore
                    // spreads the space over four children instead of three, which places the
                    // title lower than it would otherwise sit.
                    stack.AddMarkupContent(19, "<div></div>\r\n            ");

                    stack.OpenComponent<MudText>(20);
                    stack.AddComponentParameter(21, "Typo", Typo.h1);
                    stack.AddComponentParameter(22, "Align", Align.Center);
                    stack.AddComponentParameter(23, "Class", "text-shadow");
                    stack.AddAttribute(24, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(25, _pageContent.NoAddressHeroTitle.AsMarkupString())));
                    stack.CloseComponent();
                    stack.AddMarkupContent(26, "\r\n            ");

                    // Embeds MyVoterGuide with the default address lookup layout; the narrow hero
                    // repeats it with the same setting, so changes here usually need mirroring
                    // there.
                    stack.OpenComponent<MyVoterGuide>(27);
                    stack.AddComponentParameter(28, "AddressLookupLayout", AddressLookupLayout.Default);
                    stack.CloseComponent();
                    stack.AddMarkupContent(29, "\r\n            ");

                    stack.OpenComponent<MudText>(30);
                    stack.AddComponentParameter(31, "Typo", Typo.body1);
                    stack.AddComponentParameter(32, "Align", Align.Center);
                    stack.AddAttribute(33, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(34, _pageContent.NoAddressHeroSubtitle.AsMarkupString())));
                    stack.CloseComponent();
                }));
                background.CloseComponent();
            }));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(35, "\r\n\r\n");

        // Narrow screens
        builder.OpenComponent<MudHidden>(36);
        builder.AddComponentParameter(37, "Breakpoint", Breakpoint.SmAndDown);
        builder.AddComponentParameter(38, "Invert", true);
        builder.AddAttribute(39, "ChildContent", (RenderFragment)(hidden =>
        {
            hidden.OpenComponent<ImageBackground>(40);
            hidden.AddComponentParameter(41, "ImgSrc", GetHeroImage());
            hidden.AddComponentParameter(42, "DarkenImage", true);
            hidden.AddComponentParameter(43, "MinHeight", (int?)225);
            hidden.AddAttribute(44, "ChildContent", (RenderFragment)(background =>
            {
                background.OpenComponent<MudStack>(45);
                background.AddComponentParameter(46, "Class", "color-white");
                background.AddComponentParameter(47, "Style", "height: 100%");
                background.AddComponentParameter(48, "Justify", (Justify?)Justify.Center);
                background.AddComponentParameter(49, "AlignItems", (AlignItems?)AlignItems.Center);
                background.AddAttribute(50, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudText>(51);
                    stack.AddComponentParameter(52, "Typo", Typo.h2);
                    stack.AddComponentParameter(53, "Align", Align.Center);
                    stack.AddComponentParameter(54, "Class", "text-shadow");
                    stack.AddAttribute(55, "ChildContent", (RenderFragment)(text =>
                        text.AddContent(56, _pageContent.NoAddressHeroTitle.AsMarkupString())));
                    stack.CloseComponent();
                    stack.AddMarkupContent(57, "\r\n\r\n            ");

                    stack.OpenComponent<MyVoterGuide>(58);
                    stack.AddComponentParameter(59, "AddressLookupLayout", AddressLookupLayout.Default);
                    stack.CloseComponent();
                }));
                background.CloseComponent();
            }));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\r\n\r\n\r\n");

        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "py-6 mud-background-gray");
        builder.OpenComponent<MapBanner>(63);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(64, "\r\n\r\n");

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "py-6 bg-color-primary-500 color-white");
        builder.OpenComponent<ActBanner>(67);
        builder.AddComponentParameter(68, "Title", _pageContent.ActBannerHeader);
        // Selects which act cards the banner shows: exactly these four act types, with white
        // button text to suit the primary-colored background set on the wrapping div.
        builder.AddComponentParameter(69, "CardsToDisplay", (IEnumerable<ActType>)new List<ActType>
        {
            ActType.Church,
            ActType.Neighborhood,
            ActType.Panelist,
            ActType.Pray
        });
        builder.AddComponentParameter(70, "ButtonStyle", "color: white;");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(71, "\r\n\r\n");

        // Closes the page with the signup banner, passing this page's form location and the fixed
        // reference text "No Address".
        builder.OpenComponent<SignupBanner>(72);
        builder.AddComponentParameter(73, "BannerLocation", SignupFormLocation.VoterGuideNoAddress);
        builder.AddComponentParameter(74, "Reference", "No Address");
        builder.CloseComponent();
    }
}
