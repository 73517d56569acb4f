/*
 * Renders a fixed placeholder: a div holding an under-construction notice followed by a 200px-wide
 * image from a fixed path under images, with no parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class UnderConstructionComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddMarkupContent(1, "<div>This item is currently under construction</div>\r\n    ");
            builder.OpenComponent<MudImage>(2);
            builder.AddComponentParameter(3, "Src", "images/the-new-york-public-library-HMn8jFQifRM-unsplash.jpg");
            builder.AddComponentParameter(4, "Style", "width:200px;");
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
