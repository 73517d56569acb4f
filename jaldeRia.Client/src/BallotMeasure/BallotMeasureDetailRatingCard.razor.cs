/*
 * Takes the ballot measure record cascaded from an ancestor, matched by type because no cascade
 * name is given.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;


namespace jaldeRia.Client.Components.BallotMeasure;

public partial class BallotMeasureDetailRatingCard : IVG_ComponentBase
{
    [CascadingParameter]
    private IVG.Data.Records.VGFinal.VgFinalBallotMeasureRecord _ballotMeasure { get; set; }
}
