/*
 * Shows a ballot measure's ballot language inside a BallotMeasureDetailSection, titled with the
 * page content's BallotLanguage string and wrapped in a ShowMoreExpansionPanel. Nothing is drawn
 * when the measure's BallotLanguage is null or empty. Both values arrive as cascading parameters,
 * so an ancestor must cascade a BallotMeasurePageContent and a VgFinalBallotMeasureRecord.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;

using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.BallotMeasure
{
    public class BallotMeasureDetailLanguage : IVG_ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // When there is no text, the section is left out as a whole, title included, rather
            // than shown empty.
            if (!_ballotMeasure.BallotLanguage.IsNullOrEmpty())
            {
                __builder.OpenComponent<global::jaldeRia.Client.Components.BallotMeasure.BallotMeasureDetailSection>(0);
                __builder.AddComponentParameter(1, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
                                                       _content.BallotLanguage
                ));
                __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.ShowMoreExpansionPanel>(3);
                    __builder2.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                        __builder3.AddContent(5, _ballotMeasure.BallotLanguage.AsMarkupString());
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
        }

    /// <summary>
    /// Matched by type from an ancestor. default! leaves it null until it is cascaded, so reading
    /// it without that ancestor throws.
    /// </summary>
    [CascadingParameter]
    private BallotMeasurePageContent _content { get; set; } = default!;

    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; } = default!;
    }
}
