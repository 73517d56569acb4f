/*
 * Renders an image with a clickable overlay on top of it. A relatively positioned div gets its
 * size limits from the optional dimension parameters. Inside it sit a MudImage and an
 * always-visible absolute MudOverlay that holds ChildContent. The overlay forwards clicks to the
 * OnClick Action. The size parameters also decide whether the image is fluid and whether it uses
 * cover or fill fitting.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class ImageBackground : ComponentBase
    {

        [Parameter] public required string ImgSrc { get; set; }

        /// <summary>
        /// Gets or sets the action to execute when an element is clicked. This is an Action for perf.
        /// Current usages of this component will just call a method. They don't need to await anything.
        /// Try to keep the code simple, we don't need to make things complex just because we can.
        /// </summary>
        [Parameter] public required Action OnClick { get; set; }

        [Parameter] public required RenderFragment ChildContent { get; set; }
        [Parameter] public bool DarkenImage { get; set; }
        [Parameter] public string? Class { get; set; }
        [Parameter] public string? ContainerClass { get; set; }
        [Parameter] public int? Height { get; set; }
        [Parameter] public int? MaxHeight { get; set; }
        [Parameter] public int? MinHeight { get; set; }
        [Parameter] public int? Width { get; set; }
        [Parameter] public int? MinWidth { get; set; }
        [Parameter] public bool FullWidth { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // MinHeight takes priority, then Height, then 0: with Height 200 and MinHeight null
            // the container gets min-height 200px.
            var minHeight = MinHeight ?? Height.GetValueOrDefault();
            // Width takes priority over MinWidth here, so Width 300 with MinWidth 100 gives
            // min-width 300px; with both null the result is 0.
            var minWidth = Width ?? MinWidth.GetValueOrDefault();
            // If any of Height, Width or MaxHeight is set, the image is treated as sized and
            // switches to ObjectFit.Cover below.
            var hasSize = Height is not null || Width is not null || MaxHeight is not null;

            // position: relative keeps the absolute overlay confined to this div.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style",
                "position: relative; \r\n            min-height: " + minHeight +
                "px; \r\n            min-width: " + minWidth +
                "px; \r\n            max-height: " + MaxHeight + "px");
            builder.AddAttribute(2, "class", CalculateContainerClass());

            builder.OpenComponent<MudImage>(3);
            builder.AddComponentParameter(4, "Src", ImgSrc);
            // The image is fluid only when neither Height nor Width is given; setting either one
            // fixes that dimension instead.
            builder.AddComponentParameter(5, "Fluid", Height is null && Width is null);
            builder.AddComponentParameter(6, "Class", CalculateImageClass());
            builder.AddComponentParameter(7, "Height", Height);
            builder.AddComponentParameter(8, "Width", Width);
            builder.AddComponentParameter(9, "ObjectFit", hasSize ? ObjectFit.Cover : ObjectFit.Fill);
            builder.CloseComponent();

            builder.AddMarkupContent(10, "\r\n    ");

            builder.OpenComponent<MudOverlay>(11);
            // The overlay is permanently visible and absolute, so it always covers the image and
            // carries the clickable content.
            builder.AddComponentParameter(12, "Visible", true);
            builder.AddComponentParameter(13, "Absolute", true);
            builder.AddComponentParameter(14, "DarkBackground", DarkenImage);
            builder.AddComponentParameter(15, "Class", Class);
            // Wraps the plain Action in an EventCallback with this component as receiver,
            // discarding the MouseEventArgs; the receiver lets Blazor re-render this component
            // after the click.
            builder.AddComponentParameter(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
            // ChildContent is rendered inside the overlay, so it appears above the image rather
            // than beside it.
            builder.AddAttribute(17, "ChildContent", (RenderFragment)(overlay => overlay.AddContent(18, ChildContent)));
            builder.CloseComponent();

            builder.CloseElement();
        }

        private string CalculateContainerClass()
        {
            // With FullWidth false the result contains extra spaces, and a null ContainerClass
            // concatenates as empty text, which still gives a usable class list.
            return "hero d-flex justify-center " +
                (FullWidth ? "full-width" : "") +
                " " + ContainerClass;
        }

        private string CalculateImageClass()
        {
            // Class is applied both to the image here and to the overlay above, so both elements
            // share the same styling classes.
            return Class + " " +
                (FullWidth ? "full-width" : "");
        }
    }
}
