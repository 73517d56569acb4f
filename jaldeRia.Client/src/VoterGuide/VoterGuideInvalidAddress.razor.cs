/*
 * Renders the page shown when a voter guide lookup hits an invalid address, and warns the visitor
 * once in a dialog. Rendering logs the visit with the searched address, then shows a darkened hero
 * image holding the title, an address lookup and, on wide screens, a subtitle. Below come a map
 * banner, a row of four act cards and a signup banner. The texts come from cascaded page content.
 * OnParametersSetAsync builds the social media content and opens the warning, guarded by _key and
 * _shown so that repeated parameter updates do not stack dialogs.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.GetInvolved;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide;

public class VoterGuideInvalidAddress : IVG_ComponentBase
{
    [CascadingParameter]
    private VoterGuideModel _voterGuide { get; set; } = null!;

    [CascadingParameter]
    private VoterGuidePageContent _pageContent { get; set; } = null!;

    /// <summary>
    /// Holds the last VoterK acted on; starting at -1 means the first parameter pass proceeds
    /// unless VoterK itself is -1.
    /// </summary>
    private int _key = -1;

    private SocialMediaContentModel _socialMediaContent { get; set; } = null!;

    /// <summary>
    /// Set after the first warning and never cleared, so it caps the dialog at one per component
    /// instance.
    /// </summary>
    private bool _shown = false;

    /// <summary>
    /// Sequence numbers passed to the builder are fixed literals the renderer diffs by, so they
    /// must stay constant per call site; gaps between them are harmless.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<LogVisit>(0);
        __builder.AddComponentParameter(1, "WebPageK", WebPage.VoterGuideInvalidAddress);
        // Evaluated on every render, so the visit log carries the current search address; this
        // needs _voterGuide.VoterGuideRequest to be non-null at first render.
        __builder.AddComponentParameter(2, "ExtraInformation", GetExtraInformation());
        __builder.CloseComponent();

        // MudHidden with Invert shows its content only at the given breakpoint, so this block is
        // the medium-and-up layout and the one at 81 is the small-and-down layout; exactly one is
        // visible at a time.
        __builder.OpenComponent<MudHidden>(4);
        __builder.AddComponentParameter(5, "Breakpoint", Breakpoint.MdAndUp);
        __builder.AddComponentParameter(6, "Invert", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(hiddenContent =>
        {
            hiddenContent.OpenComponent<ImageBackground>(8);
            hiddenContent.AddComponentParameter(9, "ImgSrc", GetHeroImage());
            hiddenContent.AddComponentParameter(10, "DarkenImage", true);
            hiddenContent.AddComponentParameter(11, "FullWidth", true);
            hiddenContent.AddAttribute(12, "ChildContent", (RenderFragment)(imageContent =>
            {
                imageContent.OpenComponent<MudStack>(13);
                imageContent.AddComponentParameter(14, "Class", "color-white");
                imageContent.AddComponentParameter(15, "Style", "height: 100%;");
                imageContent.AddComponentParameter(16, "AlignItems", AlignItems.Center);
                imageContent.AddComponentParameter(17, "Justify", Justify.SpaceAround);
                imageContent.AddAttribute(18, "ChildContent", (RenderFragment)(stackContent =>
                {
                    // An empty div takes a slot in the SpaceAround distribution, pushing the title
                    // away from the top of the hero.
                    stackContent.AddMarkupContent(19, "<div></div>");

                    stackContent.OpenComponent<MudText>(20);
                    stackContent.AddComponentParameter(21, "Typo", Typo.h1);
                    stackContent.AddComponentParameter(22, "Align", Align.Center);
                    stackContent.AddComponentParameter(23, "Class", "text-shadow");
                    stackContent.AddAttribute(24, "ChildContent", (RenderFragment)(textContent =>
                        textContent.AddContent(25, _pageContent.NoAddressHeroTitle.AsMarkupString())));
                    stackContent.CloseComponent();

                    // Lookup placed inside the hero so a visitor can retry with a corrected
                    // address right away.
                    stackContent.OpenComponent<_Shared.MyVoterGuide.MyVoterGuide>(27);
                    stackContent.AddComponentParameter(28, "AddressLookupLayout", AddressLookupLayout.Default);
                    stackContent.CloseComponent();

                    stackContent.OpenComponent<MudText>(30);
                    stackContent.AddComponentParameter(31, "Typo", Typo.body1);
                    stackContent.AddComponentParameter(32, "Align", Align.Center);
                    stackContent.AddAttribute(33, "ChildContent", (RenderFragment)(textContent =>
                        textContent.AddContent(34, _pageContent.NoAddressHeroSubtitle.AsMarkupString())));
                    stackContent.CloseComponent();
                }));
                imageContent.CloseComponent();
            }));
            hiddenContent.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.OpenComponent<MudHidden>(36);
        __builder.AddComponentParameter(37, "Breakpoint", Breakpoint.SmAndDown);
        __builder.AddComponentParameter(38, "Invert", true);
        __builder.AddAttribute(39, "ChildContent", (RenderFragment)(hiddenContent =>
        {
            hiddenContent.OpenComponent<ImageBackground>(40);
            hiddenContent.AddComponentParameter(41, "ImgSrc", GetHeroImage());
            hiddenContent.AddComponentParameter(42, "DarkenImage", true);
            // The small layout drops FullWidth and instead sets a 225 minimum height so the image
            // still frames the title and lookup.
            hiddenContent.AddComponentParameter(43, "MinHeight", (int?)225);
            hiddenContent.AddAttribute(44, "ChildContent", (RenderFragment)(imageContent =>
            {
                imageContent.OpenComponent<MudStack>(45);
                imageContent.AddComponentParameter(46, "Class", "color-white");
                imageContent.AddComponentParameter(47, "Style", "height: 100%");
                imageContent.AddComponentParameter(48, "Justify", Justify.Center);
                imageContent.AddComponentParameter(49, "AlignItems", AlignItems.Center);
                imageContent.AddAttribute(50, "ChildContent", (RenderFragment)(stackContent =>
                {
                    // Uses h2 rather than the desktop h1, and the small layout omits the subtitle
                    // text.
                    stackContent.OpenComponent<MudText>(51);
                    stackContent.AddComponentParameter(52, "Typo", Typo.h2);
                    stackContent.AddComponentParameter(53, "Align", Align.Center);
                    stackContent.AddComponentParameter(54, "Class", "text-shadow");
                    stackContent.AddAttribute(55, "ChildContent", (RenderFragment)(textContent =>
                        textContent.AddContent(56, _pageContent.NoAddressHeroTitle.AsMarkupString())));
                    stackContent.CloseComponent();

                    stackContent.OpenComponent<_Shared.MyVoterGuide.MyVoterGuide>(58);
                    stackContent.AddComponentParameter(59, "AddressLookupLayout", AddressLookupLayout.Default);
                    stackContent.CloseComponent();
                }));
                imageContent.CloseComponent();
            }));
            hiddenContent.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.OpenElement(61, "div");
        __builder.AddAttribute(62, "class", "py-6 mud-background-gray");
        __builder.OpenComponent<_Shared.MapBanner.MapBanner>(63);
        __builder.CloseComponent();
        __builder.CloseElement();

        // The order of this list sets the order of the cards the act banner receives.
        IEnumerable<ActType> cardsToDisplay = [ActType.Church, ActType.Neighborhood, ActType.Panelist, ActType.Pray];

        __builder.OpenElement(65, "div");
        __builder.AddAttribute(66, "class", "py-6 bg-color-primary-500 color-white");
        __builder.OpenComponent<ActBanner>(67);
        __builder.AddComponentParameter(68, "Title", _pageContent.ActBannerHeader);
        __builder.AddComponentParameter(69, "CardsToDisplay", cardsToDisplay);
        __builder.AddComponentParameter(70, "ButtonStyle", "color: white;");
        __builder.CloseComponent();
        __builder.CloseElement();

        __builder.OpenComponent<_Shared.SignupBanner.SignupBanner>(72);
        __builder.AddComponentParameter(73, "BannerLocation", SignupFormLocation.VoterGuideNoAddress);
        // The fixed "No Address" reference, together with the location enum, tags signups made
        // from this page.
        __builder.AddComponentParameter(74, "Reference", "No Address");
        __builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Trace: first call has _key -1 and VoterK 42, so it passes, shows the dialog and sets
        // _shown; a later call with VoterK 57 still returns because _shown is true. The _key
        // comparison only matters before the first show.
        if (_key == AppState.Voter.VoterK || _shown) return;

        // Stored before the dialog opens, so a re-entrant parameter pass for the same voter
        // returns early.
        _key = AppState.Voter.VoterK;

        _socialMediaContent = CreateSocialMediaContent();

        ShowMessageBox();

        _shown = true;

    }

    private void ShowMessageBox()
    {
        var parameters = new DialogParameters<MessageBoxDialog>
        {
            { x => x.Title, "Warning" },
            { x => x.Description, _pageContent.InvalidAddresErrorMessage },
        };

        var options = new DialogOptions
        {
            CloseButton = true,
            CloseOnEscapeKey = true,
            MaxWidth = MaxWidth.ExtraLarge
        };

        // The dialog's own title is empty because the Title parameter supplies the heading; the
        // returned reference is discarded, so nothing waits for the dialog to close.
        DialogService.Show<MessageBoxDialog>("", parameters, options);
    }

    private string GetHeroImage()
    {
        return $"images/teltanix/Voting-Address_all-states.jpg";
    }

    private SocialMediaContentModel CreateSocialMediaContent()
    {
        return new SocialMediaContentModel
        {
            Title = $"Find your teltanix.",
            Description = $"Get sample ballots, voting information, candidate evaluations and more.",
            Image = $"images/teltanix/Voting-Address_all-states.jpg",
            ImageAlt = $"Voter",
            TwitterText = $"Get sample ballots, voting information, candidate evaluations, and more from" +
                $"@tordeVik!",
        };
    }

    private string GetExtraInformation()
    {
        // Reads the cascaded teltanix's request, so the cascade must be present when rendering
        // starts.
        return $"The address {_voterGuide.VoterGuideRequest.SearchAddress} is invalid.";
    }
}
