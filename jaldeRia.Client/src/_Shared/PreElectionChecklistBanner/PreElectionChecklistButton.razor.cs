using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.PreElectionChecklistBanner;

/// <summary>
/// One checklist step: a full-width button that opens Link, labelled with ButtonText.
/// </summary>
public partial class PreElectionChecklistButton
{
    [Parameter]
    public required string Link { get; set; }

    [Parameter]
    public required string ButtonText { get; set; }
}
