/*
 * Prints the measure's rating as two lines, one for the conservative position and one for the
 * liberal. Each line has a colored thumbs icon and a text built from the common page contents and
 * the measure's accept or reject term. The measure comes from a cascaded
 * VgFinalBallotMeasureRecord, and GetGrade() == 1 decides which position goes with the accept
 * term.
 */
using jaldeRia.Client.Const;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public class BallotMeasureRatingCardPrintView : BaseClasses.IVG_ComponentBase
{
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudContainer>(0);
        builder.AddComponentParameter(1, "Class", "py-5 px-8 d-flex align-center justify-center");
        builder.AddComponentParameter(2, "MaxWidth", MaxWidth.Small);
        builder.AddComponentParameter(3, "Style", "height: 100%;");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudStack>(5);
            container.AddComponentParameter(6, "Spacing", 4);
            container.AddAttribute(7, "ChildContent", (RenderFragment)(stack =>
            {
                var conservative = AppState.CommonPageContents.TermRepresentsConservative;
                var liberal = AppState.CommonPageContents.TermRepresentsLiberal;
                // A term that is present is upper-cased; a null term falls back to "Yes" or "NO"
                // exactly as written, with no further casing.
                var acceptTerm = _ballotMeasure.TermForAccept?.ToUpper() ?? "Yes";
                var rejectTerm = _ballotMeasure.TermForReject?.ToUpper() ?? "NO";

                // Example: grade 1 gives a red thumbs-up conservative line with the accept term
                // and a blue thumbs-down liberal line with the reject term. Any other grade swaps
                // the terms and the thumbs, while red stays with conservative and blue with
                // liberal.
                if (_ballotMeasure.GetGrade() == 1)
                {
                    AddTermLine(stack, 8, "color:red;", "fa-sharp fa-solid fa-thumbs-up conservative",
                        ReplacementTags.Replace(conservative, acceptTerm, "[[term]]"));
                    AddTermLine(stack, 9, "color:blue;", "fa-sharp fa-solid fa-thumbs-down liberal",
                        ReplacementTags.Replace(liberal, rejectTerm, "[[term]]"));
                    // This return leaves the render fragment, not BuildRenderTree, so only this
                    // branch's two lines are emitted.
                    return;
                }

                AddTermLine(stack, 10, "color:red;", "fa-sharp fa-solid fa-thumbs-down conservative",
                    ReplacementTags.Replace(conservative, rejectTerm, "[[term]]"));
                AddTermLine(stack, 11, "color:blue;", "fa-sharp fa-solid fa-thumbs-up liberal",
                    ReplacementTags.Replace(liberal, acceptTerm, "[[term]]"));
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void AddTermLine(RenderTreeBuilder builder, int sequence, string style, string iconClass, string text)
    {
        // The region gives each line its own sequence numbering, so the fixed 0 to 6 below can be
        // reused by every call. The outer sequences 8 to 11 differ per call, which keeps the two
        // branches distinct when the grade changes.
        builder.OpenRegion(sequence);
        builder.OpenComponent<IVG_Text>(0);
        builder.AddComponentParameter(1, "Typo", Typo.body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "div");
            content.AddAttribute(4, "style", style);
            content.AddMarkupContent(5, $"<i class=\"{iconClass}\"></i>\r\n");
            content.AddContent(6, text);
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
