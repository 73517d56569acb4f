/*
 * Code-behind giving the issue landing page a required integer parameter, articleK.
 */
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components.Issues;

public partial class IssueLandingPage : IVG_ComponentBase
{
    [Parameter]
    public required int articleK { get; set; }
}
