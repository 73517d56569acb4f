/*
 * Shows an indeterminate circular progress spinner in the default color, centered in a stack whose
 * inline style sets a pixel height (100 by default) and, optionally, a width.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class DefaultLoadingView : ComponentBase
    {
        [Parameter]
        public int? Height { get; set; } = 100;
        [Parameter]
        public int? Width { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MudStack>(0);
            __builder.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            __builder.AddComponentParameter(2, "Justify", (Justify?)Justify.Center);
            __builder.AddComponentParameter(3, "Style", GetStyle());
            __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudProgressCircular>(5);
                stack.AddComponentParameter(6, "Color", Color.Default);
                stack.AddComponentParameter(7, "Indeterminate", true);
                stack.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        string GetStyle()
        {
            // Height is always written and width is appended only when it has a value. For
            // example, Height 100 with Width 200 gives "height: 100px; width: 200px;", and with
            // Width null it gives "height: 100px;".
            var builder = new StringBuilder($"height: {Height}px;");

            if (Width.HasValue)
            {
                builder.Append($" width: {Width}px;");
            }

            return builder.ToString();
        }
    }
}
