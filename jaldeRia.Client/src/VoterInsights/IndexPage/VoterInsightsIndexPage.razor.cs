/*
 * Renders the voter-insights landing page at /insights and /news. It logs the visit, starts the
 * timed popups, and then lets FetchContent load the page's localized texts. Once the texts arrive,
 * the page title, heading banner, article list with search, and the donate and signup banners are
 * built from them. Every text is read with ?., so a null contents object gives null titles and
 * labels here rather than an exception.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.TimedPopup;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterInsights.IndexPage;

[Route("/insights")]
[Route("/news")]
public class VoterInsightsIndexPage : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<LogVisit>(0);
        // The landing page logs under the same WebPage value, VoterInsightsArticle, that
        // ArticlePage uses. It passes no ArticleK, so these visits carry no article key.
        __builder.AddComponentParameter(1, "WebPageK", WebPage.VoterInsightsArticle);
        __builder.CloseComponent();

        __builder.OpenComponent<TriggeredPopups>(3);
        // Only SignupWaitTime is set on the popups, to 15; any other popup settings stay at
        // TriggeredPopups' defaults.
        __builder.AddComponentParameter(4, "SignupWaitTime", 15);
        __builder.CloseComponent();

        // No LoadingView is given here, unlike the FetchContent in ArticlePage, so what appears
        // while the texts load is left to FetchContent itself.
        __builder.OpenComponent<FetchContent<VoterInsightsIndexPageContents>>(6);
        __builder.AddComponentParameter(7, "ComponentK", "VoterInsightsIndexPageContents");
        __builder.AddAttribute(8, "OkView", (RenderFragment<VoterInsightsIndexPageContents>)(contentContext => pageBuilder =>
        {
            pageBuilder.OpenComponent<PageTitle>(9);
            pageBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(11, "iVG - ");
                titleBuilder.AddContent(12, contentContext?.Heading);
            }));
            pageBuilder.CloseComponent();

            pageBuilder.OpenComponent<MudStack>(14);
            pageBuilder.AddComponentParameter(15, "Class", "pt-8 mud-background-gray");
            pageBuilder.AddComponentParameter(16, "Spacing", 0);
            pageBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<PageHeadingBanner>(18);
                stackBuilder.AddComponentParameter(19, "Title", contentContext?.Heading);
                stackBuilder.AddComponentParameter(20, "TitleTypography", Typo.h1);
                stackBuilder.AddComponentParameter(21, "Description", contentContext?.LeadText);
                stackBuilder.CloseComponent();

                stackBuilder.OpenComponent<VoterInsightsArticlesSection>(23);
                stackBuilder.AddComponentParameter(24, "ReadMoreLinkText", contentContext?.ReadMoreLink);
                stackBuilder.AddComponentParameter(25, "SearchText", contentContext?.SearchText);
                stackBuilder.CloseComponent();

                // The donate banner takes no parameters. The signup banner is passed its location
                // and a fixed reference string naming this page.
                stackBuilder.OpenComponent<_Shared.DonateBanner.DonateBanner>(27);
                stackBuilder.CloseComponent();

                stackBuilder.OpenComponent<_Shared.SignupBanner.SignupBanner>(29);
                stackBuilder.AddComponentParameter(30, "BannerLocation", SignupFormLocation.VoterInsightsLandingPage);
                stackBuilder.AddComponentParameter(31, "Reference", "Voter Insights Landing Page");
                stackBuilder.CloseComponent();
            }));
            pageBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
