/*
 * Renders ChildContent with a dark, always-visible overlay laid over it. The overlay holds a
 * centred filled warning alert showing an SVG icon and the fixed text "Under Construction". The
 * render tree is split into BuildRenderTree, BuildOverlayContent and BuildAlertContent, each
 * supplying the ChildContent fragment of the level above. Class is applied to both the wrapper and
 * the overlay.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class InProgressOverlay : ComponentBase
    {
        /// <summary>
        /// Raw SVG element markup that MudIcon renders as the icon's inner content, so it has to
        /// stay well-formed SVG.
        /// </summary>
        private const string ConstructionIcon =
            "<g><rect fill=\"none\" height=\"24\" width=\"24\"/></g><g><g><rect height=\"8.48\" transform=\"matrix(0.7071 -0.7071 0.7071 0.7071 -6.8717 17.6255)\" width=\"3\" x=\"16.34\" y=\"12.87\"/><path d=\"M17.5,10c1.93,0,3.5-1.57,3.5-3.5c0-0.58-0.16-1.12-0.41-1.6l-2.7,2.7L16.4,6.11l2.7-2.7C18.62,3.16,18.08,3,17.5,3 C15.57,3,14,4.57,14,6.5c0,0.41,0.08,0.8,0.21,1.16l-1.85,1.85l-1.78-1.78l0.71-0.71L9.88,5.61L12,3.49 c-1.17-1.17-3.07-1.17-4.24,0L4.22,7.03l1.41,1.41H2.81L2.1,9.15l3.54,3.54l0.71-0.71V9.15l1.41,1.41l0.71-0.71l1.78,1.78 l-7.41,7.41l2.12,2.12L16.34,9.79C16.7,9.92,17.09,10,17.5,10z\"/></g></g>";

        [Parameter] public required RenderFragment ChildContent { get; set; }
        [Parameter] public required string Class { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Relative positioning scopes the absolute overlay to this wrapper, so only the
            // wrapped content is covered.
            builder.AddAttribute(1, "style", "position: relative;");
            builder.AddAttribute(2, "class", Class);
            // The wrapped content is still rendered beneath the overlay, so the overlay hides it
            // visually while it stays in the page.
            builder.AddContent(3, ChildContent);
            builder.AddMarkupContent(4, "\r\n    ");

            builder.OpenComponent<MudOverlay>(5);
            builder.AddComponentParameter(6, "Visible", true);
            // Absolute makes the overlay cover only the positioned wrapper rather than the whole
            // viewport.
            builder.AddComponentParameter(7, "Absolute", true);
            builder.AddComponentParameter(8, "DarkBackground", true);
            builder.AddComponentParameter(9, "Class", Class);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildOverlayContent);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void BuildOverlayContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudStack>(11);
            builder.AddComponentParameter(12, "AlignItems", (AlignItems?)AlignItems.Center);
            builder.AddComponentParameter(13, "Justify", (Justify?)Justify.Center);
            // Full height is needed so the centre alignment places the alert in the vertical
            // middle of the overlay.
            builder.AddComponentParameter(14, "Style", "height: 100%");
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudAlert>(16);
                // NoIcon suppresses the alert's default severity icon, because the construction
                // icon is supplied inside the content instead.
                stack.AddComponentParameter(17, "NoIcon", true);
                stack.AddComponentParameter(18, "Elevation", 1);
                stack.AddComponentParameter(19, "Severity", Severity.Warning);
                stack.AddComponentParameter(20, "Variant", Variant.Filled);
                stack.AddComponentParameter(21, "ContentAlignment", HorizontalAlignment.Center);
                stack.AddAttribute(22, "ChildContent", (RenderFragment)BuildAlertContent);
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildAlertContent(RenderTreeBuilder builder)
        {
            // A centred grid with small spacing places the icon and the text as separate items,
            // each centred with d-flex justify-center and ma-auto.
            builder.OpenComponent<MudGrid>(23);
            builder.AddComponentParameter(24, "Justify", Justify.Center);
            builder.AddComponentParameter(25, "Spacing", 1);
            builder.AddAttribute(26, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(27);
                grid.AddComponentParameter(28, "Class", "d-flex justify-center");
                grid.AddAttribute(29, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudIcon>(30);
                    item.AddComponentParameter(31, "Icon", ConstructionIcon);
                    item.AddComponentParameter(32, "Class", "ma-auto");
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.AddMarkupContent(33, "\r\n\r\n                    ");

                grid.OpenComponent<MudItem>(34);
                grid.AddComponentParameter(35, "Class", "d-flex justify-center");
                grid.AddAttribute(36, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudText>(37);
                    item.AddComponentParameter(38, "Align", Align.Center);
                    item.AddComponentParameter(39, "Class", "ma-auto");
                    item.AddAttribute(40, "ChildContent", (RenderFragment)(text =>
                        text.AddMarkupContent(41, "\r\n                            Under Construction\r\n                        ")));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
