/*
 * Renders a measure's ballot language as centered text. It reads the measure record that an
 * ancestor CascadingValue supplies, and renders nothing when that language is null or empty.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public class BallotMeasureBallotLanguagePrintView : BaseClasses.IVG_ComponentBase
{
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning before any component is opened leaves the render tree empty, so no blank text
        // block appears for a measure without ballot language.
        if (_ballotMeasure.BallotLanguage.IsNullOrEmpty())
            return;

        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Align", Align.Center);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
            content.AddContent(3,
                jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_ballotMeasure.BallotLanguage))));
        builder.CloseComponent();
    }
}
