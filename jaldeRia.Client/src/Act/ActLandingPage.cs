/*
 * Renders the /act page. It sets the browser title and logs a visit tagged with
 * WebPage.TakeActionLandingPage. It then hands FetchContent two fragments, OkView and LoadingView.
 * OkView receives the fetched ActLandingPageContent, cascades it to descendants and stacks a
 * heading banner built from that content's Title and Description, followed by the get-involved,
 * downloads, signup and donate sections in that order. LoadingView takes no content and shows a
 * fixed-height placeholder.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.DonateBanner;
using jaldeRia.Client.Components._Shared.DownloadResources;
using jaldeRia.Client.Components._Shared.GetInvolved;
using jaldeRia.Client.Components._Shared.SignupBanner;
using jaldeRia.Client.Components._Shared.StoreItemBanner;
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.Act;

/// <summary>
/// The route template makes the router render this component for the /act path; no route parameters
/// are declared, so nothing flows in from the URL.
/// </summary>
[Route("/act")]
public class ActLandingPage : IVG_ComponentBase
{
    /// <summary>
    /// Each sequence number passed to the builder is a fixed literal that rises through the method.
    /// The renderer uses these numbers to match old and new output when diffing, so new lines need
    /// fresh literals that are never computed at runtime or reused at another position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // PageTitle sets the browser tab text to the fixed string below, independent of the
        // fetched content.
        __builder.OpenComponent<PageTitle>(0);
        __builder
            .AddAttribute(1,
                "ChildContent",
                ( RenderFragment ) ( __builder2 =>
                {
                    __builder2.AddContent(2, "iVG - Take Action");
                }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        // LogVisit receives WebPage.TakeActionLandingPage as WebPageK. It sits outside
        // FetchContent, so it is rendered whether or not the content fragments are.
        __builder.OpenComponent<LogVisit>(4);
        __builder.AddComponentParameter(5, "WebPageK", WebPage.TakeActionLandingPage);
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        // FetchContent is closed over ActLandingPageContent, and its ComponentK string is that
        // same type name.
        __builder.OpenComponent<FetchContent<ActLandingPageContent>>(7);
        __builder.AddComponentParameter(8, "ComponentK", "ActLandingPageContent");
        __builder
            .AddAttribute(9,
                "OkView",
                ( RenderFragment<ActLandingPageContent> ) ( pageContext => ( __builder2 ) =>
                {
                    // Wrapping the stack in a CascadingValue lets any descendant that declares a
                    // cascading parameter of type ActLandingPageContent read this same object; the
                    // banners below are given no explicit parameters for it.
                    __builder2.OpenComponent<CascadingValue<ActLandingPageContent>>(10);
                    __builder2.AddComponentParameter(11, "Value", pageContext);
                    __builder2
                        .AddAttribute(12,
                        "ChildContent",
                        ( RenderFragment ) ( __builder3 =>
                        {
                            // The outer MudStack centers its children and sets Spacing to zero, so
                            // the gaps between sections come from the br markup and the padding
                            // classes instead.
                            __builder3.OpenComponent<MudStack>(13);
                            __builder3.AddComponentParameter(14, "Class", "pt-8 mud-background-gray");
                            __builder3.AddComponentParameter(15, "Spacing", 0);
                            __builder3.AddComponentParameter(16, "AlignItems", AlignItems.Center);
                            __builder3
                                .AddAttribute(17,
                                    "ChildContent",
                                    ( RenderFragment ) ( __builder4 =>
                                    {
                                        // Only the heading reads pageContext directly, using its
                                        // Title and Description.
                                        __builder4
                                            .OpenComponent<PageHeadingBanner>(18);
                                        __builder4.AddComponentParameter(19,
                                            "Title",
                                            pageContext.Title);
                                        __builder4.AddComponentParameter(20,
                                            "Description",
                                            pageContext.Description);
                                        __builder4.CloseComponent();
                                        __builder4
                                            .AddMarkupContent(21,
                                                "\r\n                <br> \r\n                ");
                                        // Each section sits in a div set to full width, so it
                                        // spans the stack instead of shrinking to its content
                                        // under the centered alignment.
                                        __builder4.OpenElement(22, "div");
                                        __builder4.AddAttribute(23,
                                            "style",
                                            "width: 100%");
                                        __builder4.AddAttribute(24,
                                            "Class",
                                            "bg-color-white py-10");
                                        __builder4
                                            .OpenComponent<GetInvolvedActPageBanner>(25);
                                        __builder4.CloseComponent();
                                        __builder4.CloseElement();
                                        __builder4
                                            .AddMarkupContent(26,
                                                "\r\n                <br> \r\n                ");
                                        __builder4.OpenElement(27, "div");
                                        __builder4.AddAttribute(28,
                                            "style",
                                            "width: 100%");
                                        __builder4.AddAttribute(29, "class", "py-2");
                                        // This section alone is wrapped here in a MudContainer
                                        // with MaxWidth.Large.
                                        __builder4.OpenComponent<MudContainer>(30);
                                        __builder4.AddComponentParameter(31,
                                            "MaxWidth",
                                            MaxWidth.Large);
                                        __builder4
                                            .AddAttribute(32,
                                                "ChildContent",
                                                ( RenderFragment ) ( __builder5 =>
                                                {
                                                    __builder5
                                                        .OpenComponent<DownloadResourcesBanner>(33);
                                                    __builder5.CloseComponent();
                                                }));
                                        __builder4.CloseComponent();
                                        __builder4.CloseElement();
                                        __builder4
                                            .AddMarkupContent(34,
                                                "\r\n                <br>\r\n                ");
                                        __builder4.OpenElement(35, "div");
                                        __builder4.AddAttribute(36,
                                            "style",
                                            "width: 100%");
                                        // SignupBanner is told its location through
                                        // SignupFormLocation.ActLandingPage and is given a fixed
                                        // Reference text.
                                        __builder4
                                            .OpenComponent<SignupBanner>(37);
                                        __builder4.AddComponentParameter(38,
                                            "BannerLocation",
                                            SignupFormLocation.ActLandingPage);
                                        __builder4.AddComponentParameter(39,
                                            "Reference",
                                            $"Act Landing Page");
                                        __builder4.CloseComponent();
                                        __builder4.CloseElement();
                                        __builder4
                                            .AddMarkupContent(40,
                                                "\r\n                ");
                                        __builder4.OpenElement(41, "div");
                                        __builder4.AddAttribute(42,
                                            "style",
                                            "width: 100%");
                                        __builder4
                                            .OpenComponent<DonateBanner>(43);
                                        __builder4.CloseComponent();
                                        __builder4.CloseElement();
                                    }));
                            __builder3.CloseComponent();
                        }));
                    __builder2.CloseComponent();
                }));
        // LoadingView carries no content argument and renders a DefaultLoadingView with Height
        // 500, so it can draw before any ActLandingPageContent exists.
        __builder
            .AddAttribute(44,
                "LoadingView",
                ( RenderFragment ) ( __builder2 =>
                {
                    __builder2.OpenComponent<DefaultLoadingView>(45);
                    __builder2.AddComponentParameter(46, "Height", 500);
                    __builder2.CloseComponent();
                }));
        __builder.CloseComponent();
    }
}
