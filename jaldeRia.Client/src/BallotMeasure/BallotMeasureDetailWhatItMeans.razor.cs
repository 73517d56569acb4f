/*
 * On initialisation, checks whether the cascaded record's accept and reject explanations are both
 * empty and stores the result in _singleForm for the markup.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;
namespace jaldeRia.Client.Components.BallotMeasure;

public partial class BallotMeasureDetailWhatItMeans : IVG_ComponentBase
{
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }
    [Parameter]
    public required string Title { get; set; } = "";

    private bool _singleForm;


    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // Tags are stripped first so markup with no visible text counts as empty; the cascaded
        // record must already be set, or this line throws.
        var acceptEmpty = _ballotMeasure.WhatItMeansAccept.RemoveHtmlTags().IsNullOrEmpty();
        var rejectEmpty = _ballotMeasure.WhatItMeansReject.RemoveHtmlTags().IsNullOrEmpty();

        _singleForm = acceptEmpty && rejectEmpty;
    }


}
