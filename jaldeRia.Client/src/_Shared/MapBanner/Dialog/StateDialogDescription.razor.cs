/*
 * Holds the parameters for the state dialog's description section: the state name, its coverage
 * option, the shared dialog content and an optional coverage blurb that may be null.
 */
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MapBanner.Dialog;

public partial class StateDialogDescription
{
    [Parameter] public required string StateName { get; set; }

    [Parameter] public required StateProps.CoverageOption Coverage { get; set; }

    [Parameter] public required StateDialogContent Content { get; set; }

    [Parameter] public string? CoverageBlurb { get; set; }
}
