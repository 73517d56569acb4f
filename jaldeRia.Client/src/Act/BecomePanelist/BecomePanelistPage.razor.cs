/*
 * Renders the become-panelist page, which is reachable from three routes, along with
 * `PlansBanner`, which shows projected stats for 2024. The page logs the visit, sets up the signup
 * popup and fetches a `BecomePanelistPageContent` record. While the record loads it shows a
 * 400-high loading view. Once loaded, `BuildPageContent` draws the hero and then a stack, and
 * `BuildStack` and `BuildApplySection` fill that stack. The signup and donate banners follow.
 * `PlansBanner` separately fetches research stats through `ApiStatsService` with one fixed
 * request. It formats each number in the voter's culture and shows them as three cards.
 */
using System.Globalization;
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.GetInvolved;
using jaldeRia.Client.Components._Shared.TimedPopup;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Stats;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.Act.BecomePanelist;

/// <summary>
/// All three routes render this same component, so the page can be reached by any of these paths.
/// </summary>
[Route("/become-panelist")]
[Route("/act/panelist")]
[Route("/act/become-panelist")]
public class BecomePanelistPage : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "iVG - Become a Panelist")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<LogVisit>(4);
        builder.AddComponentParameter(5, "WebPageK", WebPage.BecomePanelist);
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenComponent<TriggeredPopups>(7);
        // The same popup component on the impact network page is given 15; this page passes 30.
        builder.AddComponentParameter(8, "SignupWaitTime", 30);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n");

        builder.OpenComponent<FetchContent<BecomePanelistPageContent>>(10);
        builder.AddComponentParameter(11, "ComponentK", nameof(BecomePanelistPageContent));
        // The loaded record goes to `BuildPageContent`, which hands it on to `BuildStack` and
        // `BuildApplySection`. Together these helpers use sequence numbers 13–64, so the frames
        // added here skip from 12 to 65.
        builder.AddAttribute(12, "OkView", (RenderFragment<BecomePanelistPageContent>)(pageContent => content => BuildPageContent(content, pageContent)));
        builder.AddAttribute(65, "LoadingView", (RenderFragment)(loading =>
        {
            loading.OpenComponent<DefaultLoadingView>(66);
            // The cast to `int?` matches the parameter's nullable type, so the loading view gets a
            // fixed height of 400.
            loading.AddComponentParameter(67, "Height", (int?)400);
            loading.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(68, "\r\n\r\n");

        builder.OpenComponent<_Shared.SignupBanner.SignupBanner>(69);
        builder.AddComponentParameter(70, "BannerLocation", SignupFormLocation.BecomePanelistPage);
        builder.AddComponentParameter(71, "Reference", "Become a Panelist Page");
        builder.CloseComponent();
        builder.AddMarkupContent(72, "\r\n\r\n");

        builder.OpenComponent<_Shared.DonateBanner.DonateBanner>(73);
        builder.CloseComponent();
    }

    private void BuildPageContent(RenderTreeBuilder builder, BecomePanelistPageContent pageContent)
    {
        // The hero uses the title from the fetched content, but its image path is fixed in code.
        builder.OpenComponent<SharedActHeroBanner>(13);
        builder.AddComponentParameter(14, "Title", pageContent.Title);
        builder.AddComponentParameter(15, "ImageSrc", "/images/act/Become-Panelist-Hero.jpg");
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\r\n\r\n        ");

        builder.OpenComponent<MudStack>(17);
        builder.AddComponentParameter(18, "Spacing", 8);
        builder.AddComponentParameter(19, "Class", "mt-4");
        // The stack contents are built in `BuildStack`, starting at sequence number 21, which
        // follows the 13–20 used in this method.
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(stack => BuildStack(stack, pageContent)));
        builder.CloseComponent();
    }

    private void BuildStack(RenderTreeBuilder builder, BecomePanelistPageContent pageContent)
    {
        builder.OpenComponent<MudText>(21);
        builder.AddComponentParameter(22, "Typo", Typo.h2);
        builder.AddComponentParameter(23, "Align", Align.Center);
        // The heading goes through `AsMarkupString` before it is added as content.
        builder.AddAttribute(24, "ChildContent", (RenderFragment)(text => text.AddContent(25, pageContent.Heading.AsMarkupString())));
        builder.CloseComponent();
        builder.AddMarkupContent(26, "\r\n\r\n            ");

        builder.OpenComponent<MudContainer>(27);
        builder.AddComponentParameter(28, "MaxWidth", MaxWidth.ExtraLarge);
        builder.AddComponentParameter(29, "Class", "reset-default");
        // `BuildApplySection` fills this container using numbers 31–48, so the next frame in this
        // method continues at 49.
        builder.AddAttribute(30, "ChildContent", (RenderFragment)(container => BuildApplySection(container, pageContent)));
        builder.CloseComponent();
        builder.AddMarkupContent(49, "\r\n\r\n            ");

        builder.OpenComponent<MudItem>(50);
        builder.AddAttribute(51, "ChildContent", (RenderFragment)(item =>
        {
            item.OpenComponent<PlansBanner>(52);
            // `nameof` keeps these parameter names tied to the `PlansBanner` properties, so
            // renaming a property updates the name here too; all four are `required`.
            item.AddComponentParameter(53, nameof(PlansBanner.PlansHeading), pageContent.PlansHeading);
            item.AddComponentParameter(54, nameof(PlansBanner.CandidatesLabel), pageContent.CandidatesLabel);
            item.AddComponentParameter(55, nameof(PlansBanner.PanelistsNeededLabel), pageContent.PanelistsNeededLabel);
            item.AddComponentParameter(56, nameof(PlansBanner.RacesCoveredLabel), pageContent.RacesCoveredLabel);
            item.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(57, "\r\n\r\n            ");

        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "mud-background-gray py-8");
        builder.AddAttribute(60, "style", "width: 100%;");
        builder.OpenComponent<ActBanner>(61);
        builder.AddComponentParameter(62, "Title", pageContent.ActBannerHeading);
        builder.AddComponentParameter(63, "Blurb", pageContent.ActBannerBlurb);
        // Exactly three act cards are requested: church, neighborhood and partner.
        builder.AddComponentParameter(64, "CardsToDisplay", new[] { ActType.Church, ActType.Neighborhood, ActType.Partner });
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void BuildApplySection(RenderTreeBuilder builder, BecomePanelistPageContent pageContent)
    {
        // The main body text is rendered ahead of the apply button grid.
        builder.AddContent(31, pageContent.MainContents.AsMarkupString());
        builder.AddMarkupContent(32, "\r\n                <br>\r\n                ");

        builder.OpenComponent<MudGrid>(33);
        builder.AddComponentParameter(34, "Justify", Justify.Center);
        builder.AddAttribute(35, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(36);
            // The button column spans the full width (12) on extra-small screens and half the
            // width (6) from medium up; `Justify.Center` centers that half-width column.
            grid.AddComponentParameter(37, "xs", 12);
            grid.AddComponentParameter(38, "md", 6);
            grid.AddComponentParameter(39, "Class", "d-flex align-center");
            grid.AddAttribute(40, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudButton>(41);
                item.AddComponentParameter(42, "Href", "https://" + AppState?.HealthInfo.WebStatus.SitePrefix + "quest.tordevik.example/register");
                item.AddComponentParameter(43, "Variant", Variant.Filled);
                item.AddComponentParameter(44, "Color", Color.Warning);
                // `_blank` opens the registration site in a new browser tab.
                item.AddComponentParameter(45, "Target", "_blank");
                item.AddComponentParameter(46, "FullWidth", true);
                item.AddAttribute(47, "ChildContent", (RenderFragment)(button => button.AddContent(48, pageContent.ApplyButton.AsMarkupString())));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

/// <summary>
/// Shows the projected numbers of candidates researched, races covered and panelists needed for
/// 2024, with labels that the parent page passes in from its fetched content.
/// </summary>
public class PlansBanner : IVG_ComponentBase
{
    [Parameter]
    public required string PlansHeading { get; set; }

    [Parameter]
    public required string CandidatesLabel { get; set; }

    [Parameter]
    public required string RacesCoveredLabel { get; set; }

    [Parameter]
    public required string PanelistsNeededLabel { get; set; }

    /// <summary>
    /// This request is static, so every instance shares the same request asking only for the year
    /// 2024; `StatsView` depends on that year being in the result.
    /// </summary>
    private static readonly QueryResearchStatsRequest _request = new() {Years = [2024]};

    /// <summary>
    /// Fetches the stats with the request and shows them in StatsView, which uses sequence
    /// numbers 4–29.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // `Fetch` is given the request as `Args` and `GetResearchStats` as `FetchFunc`, and then
        // passes the result to `OkView`.
        builder.OpenComponent<Fetch<IEnumerable<IVG_ResearchStats>?, QueryResearchStatsRequest>>(0);
        builder.AddComponentParameter(1, "Args", _request);
        builder.AddComponentParameter(2, "FetchFunc", new Func<QueryResearchStatsRequest, Task<IEnumerable<IVG_ResearchStats>?>>(ApiStatsService.GetResearchStats));
        // The `!` tells the compiler the result is non-null, so `StatsView` gets the list as is
        // and will fail in `Single` if it is null.
        builder.AddAttribute(3, "OkView", (RenderFragment<IEnumerable<IVG_ResearchStats>?>)(stats => StatsView(stats!)));
        builder.CloseComponent();
    }

    /// <summary>
    /// A null number becomes "N/A". Otherwise "N0" adds group separators with no decimals, using
    /// the voter's culture. For example, 12345 becomes "12,345" under "en-US" and "12.345" under
    /// "de-DE".
    /// </summary>
    private string FormatNumber(int? num)
    {
        if (num == null) {
            return "N/A";
        }

        return num.Value.ToString("N0", new CultureInfo(AppState.Voter.mrCulture));
    }

    private RenderFragment StatsView(IEnumerable<IVG_ResearchStats> context) => builder =>
    {
        // `Single` throws unless exactly one entry has the year 2024, so both a missing year and a
        // duplicate year stop this view from rendering.
        var stats = context.Single(x => x.Year == 2024);

        builder.OpenComponent<PageHeadingBanner>(4);
        // The title puts the year before the heading; for example, a heading of "Plans" gives
        // "2024 Plans".
        builder.AddComponentParameter(5, "Title", $"{stats.Year} {PlansHeading.AsMarkupString()}");
        builder.CloseComponent();
        builder.AddMarkupContent(6, "<br>");

        builder.OpenComponent<MudContainer>(7);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudGrid>(9);
            container.AddComponentParameter(10, "Spacing", 2);
            container.AddComponentParameter(11, "Justify", Justify.Center);
            container.AddAttribute(12, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(13);
                grid.AddAttribute(14, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<PlansCard>(15);
                    item.AddComponentParameter(16, "LabelText", CandidatesLabel);
                    // "+" is always added after the formatted value, so 1500 in "en-US" shows as
                    // "1,500+" and a null value shows as "N/A+".
                    item.AddComponentParameter(17, "Stat", FormatNumber(stats.ProjectedCandidatesResearched) + "+");
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(18, "\r\n                    ");

                grid.OpenComponent<MudItem>(19);
                grid.AddAttribute(20, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<PlansCard>(21);
                    item.AddComponentParameter(22, "LabelText", RacesCoveredLabel);
                    item.AddComponentParameter(23, "Stat", FormatNumber(stats.ProjectedRacesCovered) + "+");
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(24, "\r\n                    ");

                grid.OpenComponent<MudItem>(25);
                grid.AddAttribute(26, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<PlansCard>(27);
                    item.AddComponentParameter(28, "LabelText", PanelistsNeededLabel);
                    item.AddComponentParameter(29, "Stat", FormatNumber(stats.ProjectedPanelistsNeeded) + "+");
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    };
}
