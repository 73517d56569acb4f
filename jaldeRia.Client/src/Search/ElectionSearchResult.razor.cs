/*
 * Builds an anchor that opens the election's voter-guide route in a new tab and wraps a MudStack
 * holding a bold uppercased title, the election date in parentheses formatted for the culture in
 * AppState.MrCulture, and a coverage line. The coverage line pairs the cascaded CoverageLabel with
 * text from OfficeLevelListText, which turns the election's race and ballot measure counts into a
 * phrase whose word order depends on whether that culture is es-US. PageContents must come from an
 * ancestor cascading value and Election from the parent, since both are read on every render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

using IVG.Data.Libs.Extensions;
using IVG.Libs;
using jaldeRia.Client.Const;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components.Search;

/// <summary>
/// Renders one election search hit as a link to its teltanix, with title, date and a coverage line;
/// the render tree is built by hand rather than from markup.
/// </summary>
public class ElectionSearchResult : IVG_ComponentBase
{
    /// <summary>
    /// Supplies CoverageLabel and OfficeLabel, the localized words used in the coverage line.
    /// </summary>
    [CascadingParameter]
    public required SearchPageContents PageContents { get; set; }
    [Parameter]
    public required SearchElectionsResponse Election { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers here and in the nested fragments are fixed literals, each used once, so
        // the renderer's diff can match frames between renders; computing them or reusing one
        // would break incremental updates. Every Open call must be matched by its Close before its
        // fragment ends.
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", PageRoute.GetElectionVoterGuideRoute(Election.ElecK));
        // Opening in a new tab with noopener and noreferrer keeps the new page from reaching this
        // window through window.opener and omits the Referer header.
        builder.AddAttribute(2, "target", "_blank");
        builder.AddAttribute(3, "rel", "noopener noreferrer");

        builder.OpenComponent<MudStack>(4);
        builder.AddComponentParameter(5, "Justify", (Justify?)Justify.Center);
        builder.AddComponentParameter(6, "Style", "width: 100%;");
        builder.AddComponentParameter(7, "Spacing", 1);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(9, "div");

            // Election title.
            stack.OpenComponent<IVG_Text>(10);
            stack.AddComponentParameter(11, "Typo", Typo.body1);
            stack.AddComponentParameter(12, "Style", "font-weight: 600;");
            stack.AddComponentParameter(13, "Inline", true);
            stack.AddAttribute(14, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(15, DisplayRules.GetElectionTitle(Election.ElectionStateName, Election.StateK, Election.ShortName).ToUpper());
            }));
            stack.CloseComponent();
            stack.AddMarkupContent(16, "\n");

            // Election day.
            stack.OpenComponent<IVG_Text>(17);
            stack.AddComponentParameter(18, "Typo", Typo.body1);
            stack.AddComponentParameter(19, "Inline", true);
            stack.AddAttribute(20, "ChildContent", (RenderFragment)(date =>
            {
                date.AddMarkupContent(21, "\n(");
                date.AddContent(22, FormatUtil.CultureFormatDate(Election.ElecDay, AppState.MrCulture));
                date.AddMarkupContent(23, ")\n");
            }));
            stack.CloseComponent();

            stack.CloseElement();
            stack.AddMarkupContent(24, "\n");

            // Coverage line.
            stack.OpenComponent<IVG_Text>(25);
            stack.AddComponentParameter(26, "Typo", Typo.body2);
            stack.AddAttribute(27, "ChildContent", (RenderFragment)(coverage =>
            {
                coverage.OpenElement(28, "span");
                coverage.AddAttribute(29, "style", "font-weight: 500;");
                coverage.AddContent(30, PageContents.CoverageLabel);
                coverage.AddMarkupContent(31, ":\n");
                coverage.CloseElement();
                coverage.AddContent(32, " ");
                coverage.AddContent(33, OfficeLevelListText());
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    // Return the race and ballot measure counts per office level.
    private string OfficeLevelListText()
    {
        bool mrCultureIsSpanish = AppState.MrCulture.Equals("es-US", StringComparison.OrdinalIgnoreCase);

        // Materialized once so the emptiness checks, indexing and Count below don't enumerate the
        // source again.
        var raceCountsList = Election.RaceCounts.ToList();
        var billCountsList = Election.BallotMeasureCounts.ToList();

        // No race or measure counts available for this election.
        if (!raceCountsList.Any() && !billCountsList.Any())
        {
            // With both lists empty the coverage line shows only its label and colon.
            return "";
        }

        // Race counts text.
        string raceCounts = "";
        string billCounts = "";
        if (mrCultureIsSpanish)
        {
            // Spanish format requires moving the office level text to the front of the count text.
            if (raceCountsList.Any())
            {
                // Only the first race entry carries OfficeLabel, placed between its count and
                // level text; for races (2, A) and (3, B) with label L the result is "2 L A, 3 B",
                // with no closing period.
                var race = raceCountsList[0];
                var races = raceCountsList.Skip(1).ToList();

                var raceCountDetail = string.Join(", ", races.Select(r => $"{r.Count} {r.OfficeLevelText}"));
                // raceCountDetail.Any() tests the joined string for characters, so it is false
                // when there was a single race entry and only the labelled first part is used.
                raceCounts = (raceCountDetail.Any()) ? $"{race.Count} {PageContents.OfficeLabel} {race.OfficeLevelText}, {raceCountDetail}" : $"{race.Count} {PageContents.OfficeLabel} {race.OfficeLevelText}";
            }

            if (billCountsList.Any())
            {
                // Every ballot measure level is listed in Spanish, as in the English branch.
                billCounts = string.Join(", ", billCountsList.Select(bill => $"{bill.Count}  {bill.OfficeLevelText}"));
            }
        }
        else
        {
            // English puts the label after the whole list and ends with a period: races (2, A),
            // (3, B) and label L give "2 A, 3 B L."; measures (1, C) give "1 C.".
            raceCounts = raceCountsList.Count > 0 ? string.Join(", ", raceCountsList.Select(r => $"{r.Count} {r.OfficeLevelText}")) + " " + PageContents.OfficeLabel + "." : "";
            billCounts = billCountsList.Count > 0 ? string.Join(", ", billCountsList.Select(r => $"{r.Count} {r.OfficeLevelText}")) + "." : "";
        }

        // Combine race and measure counts.
        string separator = raceCounts.IsNullOrEmpty() ? "" : (billCounts.IsNullOrEmpty() ? "" : "; ");
        // The "; " separator appears only when both parts are non-empty, so a lone part is
        // returned without extra punctuation.
        return raceCounts + separator + billCounts;
    }
}
