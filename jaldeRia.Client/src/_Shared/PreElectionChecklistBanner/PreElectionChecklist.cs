/*
 * Declares the checklist component's Blazor parameters: the state model it renders from and a flag
 * for showing its title, initialised to true.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.PreElectionChecklist;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.PreElectionChecklistBanner;
public partial class PreElectionChecklist
{
    [Parameter]
    public required USStateModel UsState { get; set; }

    [Parameter]
    public required bool ShowTitle { get; set; } = true;
}
