/*
 * Receives the fetched state model and dialog content as required parameters for the dialog's
 * resources section.
 */
using IVG.Data.Models.VG;

using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MapBanner.Dialog;

public partial class StateDialogResources
{
    [Parameter] public required USStateModel StateModel { get; set; }

    [Parameter] public required StateDialogContent Content { get; set; }
}
