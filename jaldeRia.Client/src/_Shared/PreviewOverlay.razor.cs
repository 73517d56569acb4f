/*
 * Wraps ChildContent in a container div and, only when IsPreview is true, appends an empty
 * diagonal overlay div after the content inside the same container, so the overlay is a sibling of
 * the child within preview-overlay-container.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared
{
    public class PreviewOverlay : ComponentBase
    {
        [Parameter]
        public bool IsPreview { get; set; }

        [Parameter]
        public required RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "preview-overlay-container");
            builder.AddContent(2, ChildContent);
            if (IsPreview)
            {
                builder.AddMarkupContent(3, "<div class=\"preview-overlay-diagonal\"></div>");
            }
            builder.CloseElement();
        }
    }
}
