/*
 * Renders a card showing which ballot answer matches the conservative and liberal positions on a
 * measure. BuildRenderTree wraps a MudContainer and MudStack around RenderRatings, which picks the
 * term and icon order from the measure's grade and calls RenderTerm once per position. The measure
 * arrives as a cascading value. The position sentences come from AppState's shared page contents,
 * with the answer term passed in for the "[[term]]" tag.
 */
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using MudBlazor;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Client.Components.VoterGuide.BallotMeasure;

public class BallotMeasureRatingCard : IVG_ComponentBase
{
    /// <summary>
    /// Supplied by an ancestor's cascading value; RenderRatings reads it without a null check, so
    /// an ancestor must provide it before this component renders.
    /// </summary>
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudContainer>(0);
        builder.AddComponentParameter(1, "Class", "bg-color-white py-5 px-8 mud-elevation-5 d-flex align-center justify-center hover-zoom");
        builder.AddComponentParameter(2, "Style", "height: 100%;");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudStack>(4);
            container.AddComponentParameter(5, "Spacing", 4);
            container.AddAttribute(6, "ChildContent", (RenderFragment)RenderRatings);
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the conservative and liberal positions for the ballot measure, based on its grade
    /// </summary>
    /// <param name="builder">render tree builder</param>
    private void RenderRatings(RenderTreeBuilder builder)
    {
        // A non-null term is upper-cased, so "approve" becomes "APPROVE"; only a null term falls
        // back to the literal.
        var acceptTerm = _ballotMeasure.TermForAccept?.ToUpper() ?? "Yes";
        var rejectTerm = _ballotMeasure.TermForReject?.ToUpper() ?? "NO";

        // A null grade counts as 0, so only a grade of exactly 1 shows conservatives accepting; 0,
        // null or 2 take the lower branch, where conservatives reject.
        if (_ballotMeasure.GetGrade().GetValueOrDefault() == 1)
        {
            // Each RenderTerm call uses seven sequence numbers (7 through 13 here), so the blocks
            // start at 7, 15, 22 and 30 with the separators at 14 and 29, keeping every sequence
            // number unique and constant per position.
            RenderTerm(builder, 7, "color:red;",
                "<i class=\"fa-sharp fa-solid fa-thumbs-up conservative\"></i> ",
                ReplacementTags.Replace(AppState.CommonPageContents.TermRepresentsConservative, acceptTerm, "[[term]]"));
            builder.AddMarkupContent(14, "\r\n");
            RenderTerm(builder, 15, "color:blue;",
                "<i class=\"fa-sharp fa-solid fa-thumbs-down liberal\"></i>&nbsp; ",
                ReplacementTags.Replace(AppState.CommonPageContents.TermRepresentsLiberal, rejectTerm, "[[term]]"));
            return;
        }

        RenderTerm(builder, 22, "color:red;",
            "<i class=\"fa-sharp fa-solid fa-thumbs-down conservative\"></i> ",
            ReplacementTags.Replace(AppState.CommonPageContents.TermRepresentsConservative, rejectTerm, "[[term]]"));
        builder.AddMarkupContent(29, "\r\n");
        RenderTerm(builder, 30, "color:blue;",
            "<i class=\"fa-sharp fa-solid fa-thumbs-up liberal\"></i> ",
            ReplacementTags.Replace(AppState.CommonPageContents.TermRepresentsLiberal, acceptTerm, "[[term]]"));
    }

    /// <summary>
    /// Renders one colored line with an icon and the position text
    /// </summary>
    /// <param name="builder">render tree builder</param>
    /// <param name="sequence">first sequence number used by this line</param>
    /// <param name="style">inline style of the line</param>
    /// <param name="iconMarkup">icon markup shown before the text</param>
    /// <param name="text">position text</param>
    private static void RenderTerm(RenderTreeBuilder builder, int sequence, string style, string iconMarkup, string text)
    {
        // Sequence numbers from sequence through sequence+6 are consumed here, so callers must
        // leave that gap between successive calls.
        builder.OpenComponent<IVG_Text>(sequence);
        builder.AddComponentParameter(sequence + 1, "Typo", Typo.body2);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(sequence + 3, "div");
            content.AddAttribute(sequence + 4, "style", style);
            content.AddMarkupContent(sequence + 5, iconMarkup);
            content.AddContent(sequence + 6, text);
            content.CloseElement();
        }));
        builder.CloseComponent();
    }
}
