/*
 * Generic card shell: the parent supplies the required content, an optional click callback and
 * extra CSS classes.
 */
using jaldeRia.Shared.Models;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner;

public partial class InterestedInCard : ComponentBase
{
    [Parameter] public required RenderFragment ChildContent { get; set; }
    [Parameter] public Action? OnClick { get; set; }

    [Parameter] public string? Class { get; set; }
}
