/*
 * Declares the parameters of a page heading banner: a required title, an optional description, and
 * MudBlazor typography for each, defaulting to h3 and body1. It also takes a title class and max
 * widths for the description and container, defaulting to Medium and Large.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public partial class PageHeadingBanner : ComponentBase
    {
        [Parameter, EditorRequired] public required string Title { get; set; }
        [Parameter] public string? Description { get; set; }
        [Parameter] public string? ContainerClass { get; set; }
        [Parameter, EditorRequired] public required Typo TitleTypography { get; set; } = Typo.h3;
        [Parameter] public string TitleClass { get; set; } = "";
        [Parameter, EditorRequired] public required Typo DescriptionTypography { get; set; } = Typo.body1;
        [Parameter] public MaxWidth DescriptionMaxWidth { get; set; } = MaxWidth.Medium;
        [Parameter] public MaxWidth ContainerMaxWidth { get; set; } = MaxWidth.Large;
    }
}
