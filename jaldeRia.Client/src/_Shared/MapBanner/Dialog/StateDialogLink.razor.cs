/*
 * Takes the parameters for a link in the state dialog and keeps a forward-arrow icon's SVG path
 * markup as a constant string.
 */
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MapBanner.Dialog;

public partial class StateDialogLink
{
    private const string ArrowForwardIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M12 4l-1.41 1.41L16.17 11H4v2h12.17l-5.58 5.59L12 20l8-8-8-8z\"/>";

    [Parameter] public required string Href { get; set; }

    [Parameter] public required string Text { get; set; }
}
