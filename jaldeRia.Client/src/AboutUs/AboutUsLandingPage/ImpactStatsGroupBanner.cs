/*
 * Renders an impact-statistics banner: a bold heading, a grid of three stat cards, then a coverage
 * panel with a US map, a count of covered states and a subtext line. The PastOrFutureStats
 * parameter drives every figure. It chooses between the actual and the Projected members of Stats
 * for the cards, the map highlight and the state count alike. The Print helpers turn nullable
 * counts into culture-formatted strings, with N/A for null. MakeMapProps builds one map entry per
 * UsState value, which is handed to the map through a named cascading value.
 */
using jaldeRia.Client.Const;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.MapBanner;
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using System.Globalization;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage
{
    public class ImpactStatsGroupBanner : IVG_ComponentBase
    {
        [Parameter] public required string Title { set; get; }
        [Parameter] public required IVG_ResearchStats Stats { set; get; }
        /// <summary>
        /// Only Future selects the Projected members of Stats; Past selects the actual ones. This
        /// choice is made separately in each Print helper and in SelectStateList.
        /// </summary>
        [Parameter] public required PastOrFuture PastOrFutureStats { set; get; }
        [Parameter] public required string RacesCoveredLabel { set; get; }
        [Parameter] public required string HoursResearchLabel { set; get; }
        [Parameter] public required string VotersInformedLabel { set; get; }
        [Parameter] public required string StatesText { set; get; }
        [Parameter] public required string CoverageSubtext { set; get; }

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can diff frames between renders;
        /// they rise through the nested fragments and leave gaps where AddStatItem claims its own
        /// range.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            builder.AddComponentParameter(2, "Spacing", 6);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudText>(4);
                stack.AddComponentParameter(5, "Typo", Typo.h3);
                stack.AddAttribute(6, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(7, "strong");
                    text.AddContent(8, Title);
                    text.CloseElement();
                }));
                stack.CloseComponent();
                stack.AddMarkupContent(9, "\r\n\r\n    ");
                stack.OpenComponent<MudContainer>(10);
                stack.AddAttribute(11, "ChildContent", (RenderFragment)(container =>
                {
                    container.OpenComponent<MudGrid>(12);
                    container.AddComponentParameter(13, "Spacing", 3);
                    container.AddComponentParameter(14, "Class", "justify-center justify-lg-space-between");
                    container.AddAttribute(15, "ChildContent", (RenderFragment)(grid =>
                    {
                        // Each AddStatItem call claims five sequence numbers starting at the value
                        // passed, so 16 covers 16 to 20 and the markup after it takes 21; the next
                        // call starts at 22, and the call at 28 ends at 32, just before 33.
                        AddStatItem(grid, 16, RacesCoveredLabel, PrintRacesCovered());
                        grid.AddMarkupContent(21, "\r\n            ");
                        AddStatItem(grid, 22, HoursResearchLabel, PrintHoursResearch());
                        grid.AddMarkupContent(27, "\r\n            ");
                        AddStatItem(grid, 28, VotersInformedLabel, PrintVotersInformed());
                    }));
                    container.CloseComponent();
                    container.AddMarkupContent(33, "\r\n        <br>\r\n        ");
                    container.OpenComponent<MudStack>(34);
                    container.AddComponentParameter(35, "class", "py-8 mud-background-gray color-primary-800 full-width");
                    container.AddComponentParameter(36, "Spacing", 5);
                    container.AddAttribute(37, "ChildContent", (RenderFragment)(coverage =>
                    {
                        coverage.OpenComponent<MudContainer>(38);
                        coverage.AddComponentParameter(39, "MaxWidth", MaxWidth.Large);
                        coverage.AddAttribute(40, "ChildContent", (RenderFragment)(inner =>
                        {
                            // The map reads its per-state colours and links from this cascading
                            // value by the name "AllStateProps", so the name must match what
                            // PRIVEMEX_Map asks for.
                            inner.OpenComponent<CascadingValue<Dictionary<UsState, StateProps>>>(41);
                            // MakeMapProps runs on every render, so the map colours follow the
                            // current Stats and PastOrFutureStats each time the banner re-renders.
                            inner.AddComponentParameter(42, "Value", MakeMapProps());
                            inner.AddComponentParameter(43, "Name", "AllStateProps");
                            inner.AddComponentParameter(44, "ChildContent", (RenderFragment)(map =>
                            {
                                map.OpenComponent<PRIVEMEX_Map>(45);
                                map.CloseComponent();
                            }));
                            inner.CloseComponent();
                            inner.AddMarkupContent(46, "\r\n\r\n                ");
                            inner.OpenComponent<PageHeadingBanner>(47);
                            // The heading counts the same selected state list that is highlighted
                            // on the map, so 12 selected states and a StatesText of states gives
                            // "12 states".
                            inner.AddComponentParameter(48, "Title", $"{SelectStateList().Count()} {StatesText}");
                            inner.CloseComponent();
                            inner.AddMarkupContent(49, "\r\n\r\n                ");
                            inner.OpenComponent<MudText>(50);
                            inner.AddComponentParameter(51, "Typo", Typo.subtitle1);
                            inner.AddComponentParameter(52, "Align", Align.Center);
                            inner.AddComponentParameter(53, "Style", "font-weight: 500;");
                            inner.AddAttribute(54, "ChildContent", (RenderFragment)(subtext =>
                            {
                                subtext.AddContent(55, CoverageSubtext.AsMarkupString());
                            }));
                            inner.CloseComponent();
                        }));
                        coverage.CloseComponent();
                    }));
                    container.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds one grid cell holding an ImpactStatsCard, using sequence and the four numbers above
        /// it; callers must leave that whole range free.
        /// </summary>
        private static void AddStatItem(RenderTreeBuilder grid, int sequence, string label, string stat)
        {
            grid.OpenComponent<MudItem>(sequence);
            grid.AddAttribute(sequence + 1, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<ImpactStatsCard>(sequence + 2);
                item.AddComponentParameter(sequence + 3, "LabelText", label);
                item.AddComponentParameter(sequence + 4, "Stat", stat);
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }

        /// <summary>
        /// N0 adds the culture's group separators and drops decimals, so 12345 becomes 12,345 under
        /// an English culture; the culture name is read from AppState.Voter.mrCulture on every
        /// call.
        /// </summary>
        string FormatNumber(int num) => num.ToString("N0", new CultureInfo(AppState.Voter.mrCulture));
        private string PrintVotersInformed()
        {
            var votersInformedInt = PastOrFutureStats == PastOrFuture.Future ? Stats.ProjectedVotersInformed : Stats.VotersInformed;
            // Scales to millions with at most one decimal, so 2,345,678 becomes 2.345678 and
            // prints as 2.3 MILLION; the decimal separator follows the voter culture, while the
            // MILLION suffix stays as written.
            return votersInformedInt == null ? "N/A" : (votersInformedInt.Value / 1_000_000f).ToString("0.#", new CultureInfo(AppState.Voter.mrCulture)) + " MILLION";
        }
        private string PrintHoursResearch()
        {
            var hoursOfResearchInt = PastOrFutureStats == PastOrFuture.Future ? Stats.ProjectedHoursResearch : Stats.HoursResearch;
            return hoursOfResearchInt == null ? "N/A" : FormatNumber(hoursOfResearchInt.Value);
        }
        private string PrintRacesCovered()
        {
            var racesCoveredInt = PastOrFutureStats == PastOrFuture.Future ? Stats.ProjectedRacesCovered : Stats.RacesCovered;
            // Uses the same null and N0 formatting rules as the hours figure.
            return racesCoveredInt == null ? "N/A" : FormatNumber(racesCoveredInt.Value);
        }

        /// <summary>
        /// Both the map and the heading count call this, so they use the same selection of states.
        /// </summary>
        private IEnumerable<UsState> SelectStateList() => PastOrFutureStats == PastOrFuture.Future ? Stats.ProjectedStatesCoveredLegislatively : Stats.StatesCoveredLegislatively;

        private Dictionary<UsState, StateProps> MakeMapProps()
        {
            // Materialized once so that Except and the highlighted projection below do not
            // enumerate the source twice.
            var stateHighlighted = SelectStateList().ToList();
            // Every UsState value not in the highlighted list gets the light colour, so together
            // the two lists give the map an entry for every enum value.
            var stateNotHighlighted = Enum.GetValues<UsState>().Except(stateHighlighted).ToList();

            // The empty starting dictionary only supplies a sequence to Concat onto. ToDictionary
            // then throws if the highlighted list repeats a state, because that key would appear
            // twice. Both colours link to the state voter guide route, built from the lowercased
            // enum member name.
            return new Dictionary<UsState, StateProps>()
                .Concat(stateNotHighlighted.Select(s => new KeyValuePair<UsState, StateProps>(s, new()
                {
                    UsState = s,
                    StateColor = "state-light-color",
                    Href = PageRoute.GetStateVoterGuideRoute(s.ToString().ToLower())
                })))
                .Concat(stateHighlighted.Select(s => new KeyValuePair<UsState, StateProps>(s, new()
                {
                    UsState = s,
                    StateColor = "state-dark-color",
                    Href = PageRoute.GetStateVoterGuideRoute(s.ToString().ToLower())
                })))
                .ToDictionary();
        }
        public enum PastOrFuture
        {
            Past,
            Future
        }
    }
}
