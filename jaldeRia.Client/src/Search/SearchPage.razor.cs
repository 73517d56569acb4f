/*
 * Builds the /search page by hand in a render tree. It sets the browser title, logs a visit for
 * the Search web page and adds the triggered popups. It then fetches SearchPageContents by key and
 * cascades the result to a gray section, which holds the heading banner and the search banner,
 * followed by the donate and signup banners. SearchBanner reads its text only from the cascade, so
 * it must stay inside the CascadingValue.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.TimedPopup;
using IVG.Data.Libs.DbEnums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

/// <summary>The search page, hosting the search banner and page banners.</summary>
[Route("/search")]
public class SearchPage : IVG_ComponentBase
{
    /// <summary>
    /// Builds the page: title, visit logging, popups and the fetched search contents.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so that Blazor's diffing can match frames between
        // renders, so keep them constant and never compute them at runtime.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "priveMex - Search")));
        builder.CloseComponent();

        builder.OpenComponent<LogVisit>(3);
        builder.AddComponentParameter(4, "WebPageK", WebPage.Search);
        builder.CloseComponent();

        builder.OpenComponent<TriggeredPopups>(5);
        builder.AddComponentParameter(6, "SignupWaitTime", 30);
        builder.CloseComponent();

        builder.OpenComponent<FetchContent<SearchPageContents>>(9);
        builder.AddComponentParameter(10, "ComponentK", "SearchPageContents");
        // OkView is a render fragment template: FetchContent passes the fetched contents in as
        // pageContext.
        builder.AddAttribute(11, "OkView", (RenderFragment<SearchPageContents>)(pageContext => content =>
        {
            // SearchBanner's [CascadingParameter] PageContents is filled from this value, and its
            // GetSearchLabelText reads it.
            content.OpenComponent<CascadingValue<SearchPageContents>>(12);
            content.AddComponentParameter(13, "Value", pageContext);
            content.AddAttribute(14, "ChildContent", (RenderFragment)(cascade =>
            {
                cascade.OpenComponent<PageSection>(15);
                cascade.AddComponentParameter(16, "SectionVariant", PageSection.Variant.Gray);
                cascade.AddAttribute(17, "ChildContent", (RenderFragment)(section =>
                {
                    section.OpenComponent<MudStack>(18);
                    section.AddComponentParameter(19, "Spacing", 8);
                    section.AddComponentParameter(20, "Class", "mud-background-grey");
                    section.AddAttribute(21, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<PageHeadingBanner>(22);
                        // The null-conditional access passes a null Title and Description instead
                        // of throwing if pageContext is null.
                        stack.AddComponentParameter(23, "Title", pageContext?.PageTitle);
                        stack.AddComponentParameter(24, "TitleTypography", Typo.h1);
                        stack.AddComponentParameter(25, "Description", pageContext?.PageBlurb);
                        stack.CloseComponent();

                        // No parameters are passed here because the banner gets its content
                        // through the cascade above.
                        stack.OpenComponent<SearchBanner>(26);
                        stack.CloseComponent();
                    }));
                    section.CloseComponent();
                }));
                cascade.CloseComponent();

                // The donate and signup banners sit outside the gray section but still inside the
                // cascade.
                cascade.OpenComponent<_Shared.DonateBanner.DonateBanner>(27);
                cascade.CloseComponent();

                cascade.OpenComponent<_Shared.SignupBanner.SignupBanner>(28);
                cascade.AddComponentParameter(29, "BannerLocation", SignupFormLocation.SearchPage);
                cascade.AddComponentParameter(30, "Reference", "Search Page");
                cascade.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
