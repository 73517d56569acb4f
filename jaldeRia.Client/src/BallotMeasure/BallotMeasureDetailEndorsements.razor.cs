/*
 * Renders the endorsements block of a ballot measure page from two cascaded values, the page
 * content strings and the measure record. The measure's endorsers are split by their IsFor flag
 * into two lists, and each list goes to a BallotMeasureDetailEndorserList under a bold heading
 * taken from the measure's accept or reject term. Each list component also gets the matching
 * dialog title from the content (ThoseInFavor or ThoseInOpposition) and the shared tooltip title,
 * so the same strings show in its tooltips and its full-list dialog.
 */
using IVG.Data.Records.VGFinal;

using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.BallotMeasure
{
    /// <summary>
    /// Endorsements section for a ballot measure: endorsers for on the left, against on the right,
    /// each column full width on small screens and half width from md up.
    /// </summary>
    public class BallotMeasureDetailEndorsements : ComponentBase
    {
        /// <summary>
        /// Runs on each render and reads the cascaded values directly. The filtered endorser lists
        /// below are rebuilt on every pass, so they always reflect the current Endorsers
        /// collection.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The whole section, heading included, is left out when the measure has no endorsers
            // at all. If only one side has endorsers, the other column still renders its heading
            // with an empty list.
            if (global::System.Linq.Enumerable.Any<global::IVG.Data.Records.VGFinal.VgFinalBallotMeasureEndorserRecord>((global::System.Collections.Generic.IEnumerable<global::IVG.Data.Records.VGFinal.VgFinalBallotMeasureEndorserRecord>)_ballotMeasure.Endorsers))
            {
                // The section wrapper supplies the heading from the content's Endorsments string
                // and hosts everything below as its child content.
                __builder.OpenComponent<global::jaldeRia.Client.Components.BallotMeasure.BallotMeasureDetailSection>(0);
                __builder.AddComponentParameter(1, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                       _content.Endorsments
                ));
                // Each nested lambda is a render fragment that the child component invokes when it
                // renders, so the builder names step down one level (__builder2, __builder3, and
                // so on) with each layer of nesting.
                __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenComponent<global::MudBlazor.MudGrid>(3);
                    __builder2.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                        // The two MudItem blocks mirror each other but carry distinct sequence
                        // numbers (5–19 and 20–33). A copied or edited block must keep numbers
                        // unique within this method, or the renderer's frame diffing goes wrong.
                        __builder3.OpenComponent<global::MudBlazor.MudItem>(5);
                        __builder3.AddComponentParameter(6, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                        __builder3.AddComponentParameter(7, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(6));
                        __builder3.AddAttribute(8, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                        {
                            __builder4.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(9);
                            __builder4.AddComponentParameter(10, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Center));
                            __builder4.AddAttribute(11, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
                            {
                                __builder5.OpenElement(12, "strong");
                                // The heading is the measure's own wording for a yes vote, not a
                                // string from the page content.
                                __builder5.AddContent(13, _ballotMeasure.TermForAccept);
                                __builder5.CloseElement();
                            }
                            ));
                            __builder4.CloseComponent();
                            // Literal whitespace from the markup source, kept as a markup frame
                            // between the heading and the list.
                            __builder4.AddMarkupContent(14, "\r\n                ");
                            __builder4.OpenComponent<global::jaldeRia.Client.Components.BallotMeasure.BallotMeasureDetailEndorserList>(15);
                            // Where plus ToList gives the child a new list on each render, in the
                            // same order as Endorsers. For example, with endorsers A (for), B
                            // (against) and C (for), this column receives [A, C]. The child passes
                            // this filtered list to its dialog, never the measure's full
                            // collection.
                            __builder4.AddComponentParameter(16, "Endorsers", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<global::IVG.Data.Records.VGFinal.VgFinalBallotMeasureEndorserRecord>>(
                                                                                                          _ballotMeasure.Endorsers.Where(x=>x.IsFor).ToList()
                            ));
                            // The dialog title goes through unchanged; the content's DialogTitle
                            // template is not applied here.
                            __builder4.AddComponentParameter(17, "DialogTitle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                                                                                                       _content.ThoseInFavor
                            ));
                            // Both columns get the same tooltip title, so the tooltip heading does
                            // not show which side an endorser is on.
                            __builder4.AddComponentParameter(18, "TooltipTitle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                                                                                                                                                       _content.TooltipTitle
                            ));
                            __builder4.CloseComponent();
                        }
                        ));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(19, "\r\n            ");
                        // Right-hand column; it renders even when no endorser is against, showing
                        // its heading above an empty list.
                        __builder3.OpenComponent<global::MudBlazor.MudItem>(20);
                        __builder3.AddComponentParameter(21, "xs", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                        __builder3.AddComponentParameter(22, "md", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(6));
                        __builder3.AddAttribute(23, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                        {
                            __builder4.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(24);
                            __builder4.AddComponentParameter(25, "Align", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(global::MudBlazor.Align.Center));
                            __builder4.AddAttribute(26, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
                            {
                                __builder5.OpenElement(27, "strong");
                                // Uses the measure's wording for a no vote, mirroring
                                // TermForAccept in the left column.
                                __builder5.AddContent(28, _ballotMeasure.TermForReject);
                                __builder5.CloseElement();
                            }
                            ));
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(29, "\r\n                ");
                            __builder4.OpenComponent<global::jaldeRia.Client.Components.BallotMeasure.BallotMeasureDetailEndorserList>(30);
                            // Every endorser whose IsFor is false lands here. The two predicates
                            // are exact complements, so each endorser appears in exactly one
                            // column. With the example [A, C] on the left, this column gets [B].
                            __builder4.AddComponentParameter(31, "Endorsers", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<global::IVG.Data.Records.VGFinal.VgFinalBallotMeasureEndorserRecord>>(
                                                                                                          _ballotMeasure.Endorsers.Where(x=>!x.IsFor).ToList()
                            ));
                            // Pairs the opposition label with this column so the full-list dialog
                            // opened from it carries the matching title.
                            __builder4.AddComponentParameter(32, "DialogTitle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                                                                                                        _content.ThoseInOpposition
                            ));
                            __builder4.AddComponentParameter(33, "TooltipTitle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                                                                                                                                                          _content.TooltipTitle
                            ));
                            __builder4.CloseComponent();
                        }
                        ));
                        __builder3.CloseComponent();
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                // Closing the section component ends the whole block. When the Any check fails,
                // nothing at all is emitted, not even the wrapper.
                __builder.CloseComponent();
            }
        }

    /// <summary>
    /// Both values come from an ancestor cascading them by type; nothing here guards against null,
    /// so the component must sit under providers of both types.
    /// </summary>
    [CascadingParameter]
    private BallotMeasurePageContent _content { get; set; } = default!;

    /// <summary>
    /// The record's Endorsers must not be null: Enumerable.Any throws ArgumentNullException on a
    /// null source before anything renders.
    /// </summary>
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; } = default!;

    /// <summary>
    /// Substitutes the given term for the "[[term]]" tag in the content's dialog title template.
    /// </summary>
    private string GetDialogTitle(string term)
    {   return jaldeRia.Client.Const.ReplacementTags.Replace(_content.DialogTitle, term, "[[term]]");  }
    }
}
