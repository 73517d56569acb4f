/*
 * Card component that takes a color, title and body, and builds its CSS class list from the color.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components.Issues;

public partial class PartyCard : ComponentBase
{
    [Parameter]
    public required Color Color { get; set; }

    [Parameter]
    public required string Title { get; set; }

    [Parameter]
    public required string Body { get; set; }

    private string GetClasses()
    {
        // Only Color.Error gives mud-border-error; any other color, for example Color.Success,
        // gets mud-border-primary.
        return "border-t-4 mud-background-gray pa-6 " + (Color == Color.Error ? "mud-border-error" : "mud-border-primary");
    }
}
