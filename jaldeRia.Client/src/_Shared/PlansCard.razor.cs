/*
 * Renders a fixed-size statistic tile: a flat, square MudPaper holding a MudStack centred both
 * ways, with the Stat value in large h4 text above its LabelText caption in body text. Both values
 * are added as plain text content, so any markup in them is shown literally rather than
 * interpreted.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class PlansCard : ComponentBase
    {

        [Parameter]
        public required string Stat { get; set; }

        [Parameter]
        public required string LabelText { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers passed to the builder identify each position so Blazor can diff
            // one render against the next; keep them literal and unique when adding or reordering
            // elements.
            builder.OpenComponent<MudPaper>(0);
            builder.AddComponentParameter(1, "Width", "275px");
            builder.AddComponentParameter(2, "Height", "180px");
            builder.AddComponentParameter(3, "Class", "mud-background-gray color-primary-800");
            builder.AddComponentParameter(4, "Elevation", 0);
            builder.AddComponentParameter(5, "Square", true);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudStack>(7);
                paper.AddComponentParameter(8, "Justify", (Justify?)Justify.Center);
                paper.AddComponentParameter(9, "AlignItems", (AlignItems?)AlignItems.Center);
                // Full height lets the stack's Center justification place the two texts in the
                // middle of the 180px paper rather than at its top.
                paper.AddComponentParameter(10, "Style", "height: 100%;");
                paper.AddAttribute(11, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudText>(12);
                    stack.AddComponentParameter(13, "Typo", Typo.h4);
                    stack.AddComponentParameter(14, "Style", "font-weight: 500;");
                    stack.AddComponentParameter(15, "Align", Align.Center);
                    // The lambda reads Stat when it runs, so a new Stat value from the parent
                    // shows on the next render.
                    stack.AddAttribute(16, "ChildContent", (RenderFragment)(text => text.AddContent(17, Stat)));
                    stack.CloseComponent();
                    stack.AddMarkupContent(18, "\r\n        ");
                    stack.OpenComponent<MudText>(19);
                    stack.AddComponentParameter(20, "Typo", Typo.body1);
                    stack.AddComponentParameter(21, "Style", "font-weight: 500;");
                    stack.AddComponentParameter(22, "Align", Align.Center);
                    stack.AddAttribute(23, "ChildContent", (RenderFragment)(text => text.AddContent(24, LabelText)));
                    stack.CloseComponent();
                }));
                paper.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
