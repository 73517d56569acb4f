/*
 * Renders a placeholder page while the main layout loads: a full-height column with an empty fixed
 * top bar styled like the app bar and a centered indeterminate progress spinner.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Layout
{
    public class MainLayoutLoadingView : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "mud-layout d-flex flex-column");
            builder.AddAttribute(2, "style", "height: 100vh;");
            builder.AddMarkupContent(3, "<header class=\"mud-appbar mud-appbar-fixed-top mud-elevation-4\"><div class=\"mud-toolbar mud-toolbar-gutters mud-toolbar-appbar\" style=\"height: 115px; background-color: #1f3d68;\"></div></header>\r\n    ");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "ma-auto");
            // The 130px top margin places the spinner below the 115px-high fixed header, so the
            // header does not cover it.
            builder.AddAttribute(6, "style", "margin-top: 130px;");
            builder.OpenComponent<MudProgressCircular>(7);
            builder.AddComponentParameter(8, "Color", Color.Default);
            builder.AddComponentParameter(9, "Indeterminate", true);
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the outer layout div opened first.
            builder.CloseElement();
        }
    }
}
