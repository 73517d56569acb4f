/*
 * Builds the site footer directly on a RenderTreeBuilder and draws nothing until MainLayout's
 * cascaded MainLayoutContent is available. On initialization it reads the current URI and culture
 * once to decide whether the MyVoterGuide block and the translated disclaimer appear. Rendering
 * then goes through RenderFooterContents into a wide grid layout and a narrow stack layout. Both
 * layouts are emitted together and hold the same SiteInfo, Minimap, SocialMediaLinks and cookie
 * text, followed by the optional disclaimer and DevInfo. Each fragment uses its own fixed sequence
 * numbers, so Blazor's diff can match frames from one render to the next.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using jaldeRia.Client.Components;
using IVG.Libs.Extensions;
using jaldeRia.Client.Components._Shared.MyVoterGuide;
using jaldeRia.Client.Layout.Footer;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Client.Layout;

/// <summary>
/// NavigationManager and AppState are not declared here, so they come from the base class; both the
/// initializer and the disclaimer fragment depend on them.
/// </summary>
public class FooterMenu : Components._Shared.BaseClasses.IVG_ComponentBase
{

    public string    _votingAddress     { get; set; } = String.Empty; 
    public string    _developmentInfo       { get; set; } = String.Empty; 
    /// <summary>
    /// Filled by the CascadingValue&lt;MainLayoutContent&gt; that MainLayout places around the
    /// layout, so it is null only when the footer sits outside that cascade.
    /// </summary>
    [CascadingParameter] private MainLayoutContent? _content    { get; set; }

    [Inject] public required ILogger<FooterMenu> _logger { get; set; }

    /// <summary>
    /// Starts true, so the guide is shown unless initialization finds "/issue" in the URI.
    /// </summary>
    private bool _showMyVoterGuide = true;
    private bool _showDisclaimerTranslation;


    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // This is a plain substring test on the whole URI, query included. For example,
        // ".../issues/tax" also contains "/issue" and hides the guide.
        _showMyVoterGuide          = !NavigationManager.Uri.Contains("/issue");
        // Both parts must hold. With MrCulture "es-US" and ".../candidate/42" the flag is true,
        // while with "en-US" it is false on any path. "all-in-state" has no leading slash, so it
        // matches anywhere in the URI.
        _showDisclaimerTranslation = AppState.MrCulture == "es-US" && (NavigationManager.Uri.Contains("/teltanix") || NavigationManager.Uri.Contains("all-in-state") || NavigationManager.Uri.Contains("/candidate") || NavigationManager.Uri.Contains("/ballotmeasure"));

    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning here leaves the footer empty. It also guards the _content! dereferences in the
        // fragments built below.
        if (_content == null)
            return;

        builder.OpenElement(0, "footer");
        builder.AddAttribute(1, "class", "ivg-footer d-flex flex-column align-center py-10 fade-in appear");
        builder.OpenComponent<MudContainer>(2);
        builder.AddComponentParameter(3, "MaxWidth", MaxWidth.Large);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderFooterContents);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderFooterContents(RenderTreeBuilder builder)
    {
        if (_showMyVoterGuide)
        {
            builder.OpenComponent<Components._Shared.MyVoterGuide.MyVoterGuide>(5);
            builder.CloseComponent();
        }

        // The grid (class footer-contents-lg) and the stack (class footer-contents-sm) are both
        // always rendered; only their class names tell them apart.
        builder.OpenComponent<MudGrid>(6);
        builder.AddComponentParameter(7, "Spacing", 7);
        builder.AddComponentParameter(8, "Justify", Justify.SpaceAround);
        builder.AddComponentParameter(9, "Class", "py-4 px-6 footer-contents-lg");
        builder.AddAttribute(10, "ChildContent", (RenderFragment)RenderLargeFooter);
        builder.CloseComponent();

        builder.OpenComponent<MudStack>(33);
        builder.AddComponentParameter(34, "class", "footer-contents-sm");
        builder.AddComponentParameter(35, "Spacing", 10);
        builder.AddComponentParameter(36, "AlignItems", AlignItems.Center);
        builder.AddAttribute(37, "ChildContent", (RenderFragment)RenderSmallFooter);
        builder.CloseComponent();

        // The disclaimer text comes from AppState.CommonPageContents, not from the cascaded
        // _content.
        if (_showDisclaimerTranslation)
        {
            builder.OpenComponent<MudContainer>(51);
            builder.AddComponentParameter(52, "MaxWidth", MaxWidth.Small);
            builder.AddComponentParameter(53, "Class", "py-10");
            builder.AddAttribute(54, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudText>(55);
                container.AddComponentParameter(56, "Typo", Typo.subtitle2);
                container.AddAttribute(57, "ChildContent", (RenderFragment)(text => text.AddContent(58, AppState.CommonPageContents.DisclaimerTranslation.AsMarkupString())));
                container.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<DevInfo>(59);
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out three grid items: site info, a map item that takes the free width through
    /// flex-grow-1, and a column with social links above the cookie text.
    /// </summary>
    private void RenderLargeFooter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(11);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<SiteInfo>(13);
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(15);
        builder.AddComponentParameter(16, "Class", "flex-grow-1");
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<Minimap>(18);
            item.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(20);
        builder.AddAttribute(21, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<MudStack>(22);
            item.AddComponentParameter(23, "Justify", Justify.SpaceBetween);
            item.AddComponentParameter(24, "Style", "height: 100%; max-width: 400px;");
            item.AddAttribute(25, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SocialMediaLinks>(26);
                stack.CloseComponent();

                stack.OpenComponent<MudText>(28);
                stack.AddComponentParameter(29, "Typo", Typo.subtitle2);
                // The ! relies on BuildRenderTree having returned early when _content was null.
                stack.AddAttribute(30, "ChildContent", (RenderFragment)(text => text.AddContent(31, _content!.CookieWarning.AsMarkupString())));
                stack.CloseComponent();
            }));
            item.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// This narrow layout uses the same pieces in a different order: social links, then the map in
    /// a wide container, then site info and the cookie text.
    /// </summary>
    private void RenderSmallFooter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SocialMediaLinks>(38);
        builder.CloseComponent();

        builder.OpenComponent<MudContainer>(40);
        builder.AddComponentParameter(41, "MaxWidth", MaxWidth.ExtraExtraLarge);
        builder.AddAttribute(42, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<Minimap>(43);
            container.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SiteInfo>(45);
        builder.CloseComponent();

        builder.OpenComponent<MudText>(47);
        builder.AddComponentParameter(48, "Typo", Typo.subtitle2);
        builder.AddAttribute(49, "ChildContent", (RenderFragment)(text => text.AddContent(50, _content!.CookieWarning.AsMarkupString())));
        builder.CloseComponent();
    }
}
