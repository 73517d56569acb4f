/*
 * Renders the cascaded ballot measure's BallotLanguage text, passed through AsMarkupString, inside
 * a ShowMoreExpansionPanel.
 */
using IVG.Data;
using IVG.Data.Models;
using IVG.Data.Models.Base;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.VoterGuide.BallotMeasure;

public class BallotMeasureLanguageCard : IVG_ComponentBase
{
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.ShowMoreExpansionPanel>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // _ballotMeasure is read without a null check, so a measure record must be cascaded
            // before the first render.
            __builder2.AddContent(2, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_ballotMeasure.BallotLanguage));
        }
        ));
        __builder.CloseComponent();
    }
}
