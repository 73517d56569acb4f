/*
 * Declares the parameters of a titled section: a required title and child content, plus an
 * optional disclaimer flag and a marker character that defaults to an asterisk.
 */
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.BallotMeasure;

public partial class BallotMeasureDetailSection : ComponentBase
{
    [Parameter]
    public required string Title { get; set; }

    // section content
    [Parameter]
    public required RenderFragment ChildContent { get; set; }

    // Disclaimer
    [Parameter]
    public bool ShowDisclaimer { get; set; }
    [Parameter]
    public string DisclaimerChar { get; set; } = "*";
}
