/*
 * Renders an empty copy of the search result layout, using the same MudStack settings, with a bold
 * body1 line and a body2 line that hold only non-breaking spaces and no link or election data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

public class ElectionSearchResultPlaceholder : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Justify", (Justify?)Justify.Center);
        builder.AddComponentParameter(2, "Style", "width: 100%;");
        builder.AddComponentParameter(3, "Spacing", 1);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<MudText>(5);
            stack.AddComponentParameter(6, "Typo", Typo.body1);
            stack.AddComponentParameter(7, "Style", "font-weight: 600;");
            stack.AddAttribute(8, "ChildContent", (RenderFragment)(text =>
            {
                // Whitespace-only text collapses in HTML and would leave the line with no height;
                // the non-breaking space gives each line the height of one line of text.
                text.AddMarkupContent(9, "\n&nbsp;\n");
            }));
            stack.CloseComponent();
            stack.AddMarkupContent(10, "\n");

            stack.OpenComponent<MudText>(11);
            stack.AddComponentParameter(12, "Typo", Typo.body2);
            stack.AddAttribute(13, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(14, "\n&nbsp;\n");
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
