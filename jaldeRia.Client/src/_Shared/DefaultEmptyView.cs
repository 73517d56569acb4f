/*
 * Shows an informational filled alert with the given text, centered in a stack of fixed pixel
 * height. When the text is null, empty or only whitespace, it renders nothing at all. The text is
 * passed through AsMarkupString before display.
 */
using IVG.Data.Libs.Extensions;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class DefaultEmptyView : ComponentBase
    {
        [Parameter]
        public int? Height { get; set; } = 100;

        [Parameter]
        public string Text { get; set; } = "";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Trimming first means a value such as "   " counts as empty. The null-coalesce covers
            // a caller that explicitly passes null over the "" default.
            if (!(Text ?? "").Trim().IsNullOrEmpty())
            {
                __builder.OpenComponent<MudStack>(0);
                __builder.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
                __builder.AddComponentParameter(2, "Justify", (Justify?)Justify.Center);
                __builder.AddComponentParameter(3, "Style", GetStyle());
                __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudAlert>(5);
                    stack.AddComponentParameter(6, "Variant", Variant.Filled);
                    stack.AddComponentParameter(7, "Class", "my-4");
                    stack.AddComponentParameter(8, "Severity", Severity.Info);
                    stack.AddAttribute(9, "ChildContent", (RenderFragment)(alert => alert.AddContent(10, (Text ?? "").AsMarkupString())));
                    stack.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Height 100 yields "height: 100px"; a null Height interpolates as nothing, giving
        /// "height: px".
        /// </summary>
        string GetStyle()
        {
            return $"height: {Height}px";
        }
    }
}
