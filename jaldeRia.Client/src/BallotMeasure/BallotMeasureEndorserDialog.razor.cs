/*
 * Declares a dialog's inputs: the cascaded MudBlazor dialog instance, title and tooltip text
 * defaulting to empty strings, and a required list of endorser records.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.BallotMeasure;

public partial class BallotMeasureEndorserDialog : IVG_ComponentBase
{
    [CascadingParameter]
    public required MudDialogInstance MudDialog { get; set; }

    [Parameter]
    public string Title { get; set; } = string.Empty;

    [Parameter]
    public string TooltipTitle { get; set; } = string.Empty;

    [Parameter]
    public required List<VgFinalBallotMeasureEndorserRecord> Endorsers { get; set; } = [];
}
