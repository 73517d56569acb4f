/*
 * Renders the FAQ page at two routes: it logs the visit, sets up timed popups and fetches the
 * page's text content before drawing anything that depends on it. Once that content arrives, it is
 * cascaded to descendants, and the heading, FAQ, donate and signup banners are stacked inside the
 * cascade. The route decides the starting FAQ filter. OnParametersSetAsync reads the current path
 * and, on the candidate-evaluations route, sets the tag id that BuildBanners hands to FaqBanner.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.DonateBanner;
using jaldeRia.Client.Components._Shared.SignupBanner;
using jaldeRia.Client.Components._Shared.TimedPopup;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.FAQ;

/// <summary>
/// Both routes map to this same component; only the path check in OnParametersSetAsync tells them
/// apart.
/// </summary>
[Route("/candidate-evaluations")]
[Route("/faq")]
public class FAQPage : IVG_ComponentBase
{
    /// <summary>
    /// Stays at its default of 0 on /faq, so FaqBanner then receives 0 rather than null through the
    /// int? cast.
    /// </summary>
    private int _startingFilterTagId;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "iVG - FAQs")));
        builder.CloseComponent();

        builder.OpenComponent<LogVisit>(4);
        builder.AddComponentParameter(5, "WebPageK", WebPage.Faq);
        builder.CloseComponent();

        builder.OpenComponent<TriggeredPopups>(7);
        builder.AddComponentParameter(8, "SignupWaitTime", 15);
        builder.CloseComponent();

        // Nothing below this point renders until the content keyed "FaqPageContents" is fetched;
        // OkView then receives that object and builds the rest of the page from it.
        builder.OpenComponent<FetchContent<FaqPageContents>>(10);
        builder.AddComponentParameter(11, "ComponentK", "FaqPageContents");
        builder.AddAttribute(12, "OkView",
            (RenderFragment<FaqPageContents>)(contents => cascade => BuildContents(cascade, contents)));
        builder.CloseComponent();
    }

    private void BuildContents(RenderTreeBuilder builder, FaqPageContents contents)
    {
        // Cascading the contents lets descendants such as FaqsList read texts like NoneFound
        // without each banner passing them down as parameters.
        builder.OpenComponent<CascadingValue<FaqPageContents>>(13);
        builder.AddComponentParameter(14, "Value", contents);
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(cascaded =>
        {
            cascaded.OpenComponent<MudStack>(16);
            cascaded.AddComponentParameter(17, "Class", "pt-8 mud-background-gray");
            cascaded.AddComponentParameter(18, "Spacing", 0);
            cascaded.AddAttribute(19, "ChildContent", (RenderFragment)(stack => BuildBanners(stack, contents)));
            cascaded.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Sequence numbers continue from BuildContents so that every frame in the component keeps a
    /// fixed, distinct number for Blazor's diffing.
    /// </summary>
    private void BuildBanners(RenderTreeBuilder builder, FaqPageContents contents)
    {
        builder.OpenComponent<PageHeadingBanner>(20);
        // The null-conditional access passes null for the heading and blurb if contents is null,
        // rather than throwing.
        builder.AddComponentParameter(21, "Title", contents?.Heading);
        builder.AddComponentParameter(22, "TitleTypography", Typo.h1);
        builder.AddComponentParameter(23, "Description", contents?.Blurb);
        builder.CloseComponent();

        builder.OpenComponent<FaqBanner>(25);
        builder.AddComponentParameter(26, "StartingFilterTagId", (int?)_startingFilterTagId);
        builder.CloseComponent();

        builder.OpenComponent<DonateBanner>(28);
        builder.CloseComponent();

        builder.OpenComponent<SignupBanner>(30);
        builder.AddComponentParameter(31, "BannerLocation", SignupFormLocation.FaqPage);
        builder.AddComponentParameter(32, "Reference", "FAQ Page");
        builder.CloseComponent();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // AbsolutePath drops the host and query, so a request for "/Candidate-Evaluations?page=2"
        // yields "/Candidate-Evaluations". Lowercasing both sides makes that a match, and the tag
        // id is set to 9.
        var absolutePath = NavigationManager.ToAbsoluteUri(NavigationManager.Uri).AbsolutePath;
        if (absolutePath.ToLower()
            .Contains("/candidate-evaluations".ToLower()))
            _startingFilterTagId = 9;
    }
}
