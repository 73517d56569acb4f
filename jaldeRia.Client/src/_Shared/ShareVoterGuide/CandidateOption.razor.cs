/*
 * Code-behind for a Blazor component showing one race candidate; a click hands that candidate's
 * CanK to the parent's OnClick callback.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using IVG.Data.Records.VGFinal;
using IVG.Data.Libs.Extensions;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public partial class CandidateOption : IVG_ComponentBase
{
    [Parameter] public required VgFinalRaceCandidateRecord Candidate { get; set; }
    [Parameter] public required bool AltColor { get; set; }
    [Parameter] public Func<int, Task>? OnClick { get; set; }
    [Parameter] public bool Selected { get; set; } = false;


    void LocalOnClick()
    {
        // With no handler set, a click does nothing.
        if (OnClick != null) OnClick(Candidate.CanK);
    }
}
