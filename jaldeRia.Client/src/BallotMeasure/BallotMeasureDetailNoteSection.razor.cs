/*
 * Renders one titled section of ballot-measure notes for a single information type, taking the
 * measure and page text from cascading values. When notes of that type exist, it wraps an optional
 * subtitle and a MudGrid in a BallotMeasureDetailSection. The grid places a column of type-20
 * notes under TermForAccept beside a column of type-10 notes under TermForReject, and for Analysis
 * adds a full-width row of type-30 notes under the Neutral heading. Each note reaches
 * BallotMeasureDetailNote as a PublishedNote.
 */
using jaldeRia.Client.Components._Shared;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using SharedStringExtensions = jaldeRia.Shared.Utilities.StringExtensions;

namespace jaldeRia.Client.Components.BallotMeasure;

public class BallotMeasureDetailNoteSection : ComponentBase
{
    [CascadingParameter]
    BallotMeasurePageContent _content { get; set; } = default!;

    [CascadingParameter]
    VgFinalBallotMeasureRecord _ballotMeasure { get; set; } = default!;

    [Parameter]
    public required string Title { get; set; }

    [Parameter]
    public required BallotMeasureInfoType InformationType { get; set; }

    [Parameter]
    public string Subtitle { get; set; } = string.Empty;

    /// <summary>
    /// Count of type-30 notes for this information type, computed once in OnInitializedAsync and
    /// read by RenderGridItems to decide whether to add the neutral row.
    /// </summary>
    int _numberOfNeutral = 0;
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        _numberOfNeutral = _ballotMeasure
            .Notes
            .Where(x => x.BallotMeasureInfoTypeK == (int)InformationType && x.BallotMeasureNoteTypeK == 30)
            .Count();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This early return leaves out the whole section, title included, when the measure has no
        // notes of this InformationType.
        if (!_ballotMeasure.Notes.Any(x => x.BallotMeasureInfoTypeK == (int)InformationType))
            return;

        builder.OpenComponent<BallotMeasureDetailSection>(0);
        builder.AddComponentParameter(1, "Title", Title);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            if (!Subtitle.IsNullOrEmpty())
            {
                sectionBuilder.OpenComponent<IVG_Text>(0);
                sectionBuilder.AddComponentParameter(1, "Align", Align.Center);
                sectionBuilder.AddComponentParameter(2, "Class", "mb-4");
                sectionBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(textBuilder =>
                    textBuilder.AddContent(0, SharedStringExtensions.AsMarkupString(Subtitle))));
                sectionBuilder.CloseComponent();
            }

            sectionBuilder.OpenComponent<MudGrid>(4);
            sectionBuilder.AddAttribute(5, "ChildContent", (RenderFragment)RenderGridItems);
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderGridItems(RenderTreeBuilder builder)
    {
        // Starting sequences step by 10 because AddGridItem uses sequence through sequence + 3;
        // for example, the call at 10 uses 10 to 13, which stays clear of 0 to 3 and 20 to 23.
        AddGridItem(builder, 0, 6, NoteColumn(_ballotMeasure.TermForAccept, 20));
        AddGridItem(builder, 10, 6, NoteColumn(_ballotMeasure.TermForReject, 10));

        // The neutral row appears only for Analysis; for other information types, type-30 notes
        // are not rendered by this component.
        if (InformationType == BallotMeasureInfoType.Analysis && _numberOfNeutral != 0)
        {
            AddGridItem(builder, 20, 12, neutralBuilder =>
            {
                neutralBuilder.AddContent(0, Heading(_content.Neutral));
                neutralBuilder.AddContent(1, Notes(30));
            });
        }
    }

    /// <summary>
    /// Every item fills the row (xs 12) on small screens; lg 6 puts the two columns side by side on
    /// large screens, and lg 12 keeps the neutral row full width.
    /// </summary>
    private static void AddGridItem(RenderTreeBuilder builder, int sequence, int lg, RenderFragment content)
    {
        builder.OpenComponent<MudItem>(sequence);
        builder.AddComponentParameter(sequence + 1, "xs", 12);
        builder.AddComponentParameter(sequence + 2, "lg", lg);
        builder.AddAttribute(sequence + 3, "ChildContent", content);
        builder.CloseComponent();
    }

    private RenderFragment NoteColumn(string? heading, int noteType) => builder =>
    {
        builder.AddContent(0, Heading(heading));
        builder.OpenComponent<MudStack>(1);
        builder.AddComponentParameter(2, "Spacing", 5);
        builder.AddAttribute(3, "ChildContent", Notes(noteType));
        builder.CloseComponent();
    };

    private static RenderFragment Heading(string? text) => builder =>
    {
        builder.OpenComponent<IVG_Text>(0);
        builder.AddComponentParameter(1, "Align", Align.Center);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder =>
        {
            textBuilder.OpenElement(0, "strong");
            textBuilder.AddContent(1, text);
            textBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    private RenderFragment Notes(int noteType) => builder =>
    {
        // Notes are filtered by both the section's information type and the requested note type,
        // then ordered by SortOrder; if none match, nothing renders under the heading.
        foreach (var note in _ballotMeasure.Notes
            .Where(x => x.BallotMeasureInfoTypeK == (int)InformationType && x.BallotMeasureNoteTypeK == noteType)
            .OrderBy(x => x.SortOrder))
        {
            builder.OpenComponent<BallotMeasureDetailNote>(0);
            builder.AddComponentParameter(1, "PublishedNote", GetPublishedNote(note));
            builder.CloseComponent();
        }
    };

    /// <summary>
    /// A new PublishedNote is built from the record each time Notes renders.
    /// </summary>
    PublishedNote GetPublishedNote(VgFinalBallotMeasureNoteRecord note) =>
        new PublishedNote(note);
}
