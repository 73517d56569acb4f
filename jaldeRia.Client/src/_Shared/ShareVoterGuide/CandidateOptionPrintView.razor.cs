/*
 * Code-behind for a Blazor print view of one race candidate, declaring only parameters (the
 * candidate, its selected state and the print option) and no logic.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using ShareOptions = jaldeRia.Shared.Services.ShareOptions;
using IVG.Data.Libs.Extensions;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public partial class CandidateOptionPrintView : IVG_ComponentBase
{
    [Parameter] public required VgFinalRaceCandidateRecord Candidate { get; set; }
    /// <summary>
    /// Unselected when the parent omits it.
    /// </summary>
    [Parameter] public bool Selected { get; set; } = false;
    [Parameter] public required ShareOptions.PrintOptions PrintOption { get; set; }
}
