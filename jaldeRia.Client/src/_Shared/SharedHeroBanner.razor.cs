/*
 * Renders the same hero banner twice, once per screen-width range, each inside an inverted
 * MudHidden so that only the copy matching the current breakpoint shows. Both copies put the Title
 * heading and the SubSection fragment over a darkened, full-width image. The wide copy sets only a
 * minimum height of 150 and adds an empty leading div, while the narrow copy has a fixed height of
 * 250. A change to the banner's content usually has to be made in both branches, and their
 * sequence numbers must stay distinct across the whole method.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class SharedHeroBanner : ComponentBase
    {
        [Parameter]
        public required string ImgSrc { get; set; }

        [Parameter]
        public required string Title { get; set; }

        [Parameter]
        public required RenderFragment SubSection { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Wide screens
            builder.OpenComponent<MudHidden>(0);
            // With Invert true, MudHidden shows its content only at the given breakpoint instead
            // of hiding it there, so this copy appears at medium widths and above.
            builder.AddComponentParameter(1, "Breakpoint", Breakpoint.MdAndUp);
            builder.AddComponentParameter(2, "Invert", true);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(hidden =>
            {
                hidden.OpenComponent<ImageBackground>(4);
                hidden.AddComponentParameter(5, "ImgSrc", ImgSrc);
                hidden.AddComponentParameter(6, "DarkenImage", true);
                hidden.AddComponentParameter(7, "FullWidth", true);
                hidden.AddComponentParameter(8, "MinHeight", (int?)150);
                hidden.AddAttribute(9, "ChildContent", (RenderFragment)(background =>
                {
                    background.OpenComponent<MudStack>(10);
                    background.AddComponentParameter(11, "Class", "color-white text-shadow");
                    background.AddComponentParameter(12, "Justify", (Justify?)Justify.SpaceAround);
                    background.AddComponentParameter(13, "Style", "height: 100%");
                    background.AddAttribute(14, "ChildContent", (RenderFragment)(stack =>
                    {
                        // The empty leading div is a third child of the SpaceAround stack, which
                        // changes how the space is spread around the title and SubSection; the
                        // narrow copy leaves it out.
                        stack.AddMarkupContent(15, "<div></div>\r\n            ");
                        stack.OpenComponent<MudText>(16);
                        stack.AddComponentParameter(17, "Typo", Typo.h1);
                        stack.AddComponentParameter(18, "Align", Align.Center);
                        // Title is added as text content, so markup in it is displayed literally,
                        // unlike the AsMarkupString handling in SharedActHeroBanner.
                        stack.AddAttribute(19, "ChildContent", (RenderFragment)(text => text.AddContent(20, Title)));
                        stack.CloseComponent();
                        stack.AddMarkupContent(21, "\r\n\r\n            ");
                        stack.OpenComponent<MudContainer>(22);
                        stack.AddComponentParameter(23, "MaxWidth", MaxWidth.Medium);
                        // SubSection is a fragment supplied by the parent and goes into a
                        // medium-width container in both copies.
                        stack.AddAttribute(24, "ChildContent", (RenderFragment)(container => container.AddContent(25, SubSection)));
                        stack.CloseComponent();
                    }));
                    background.CloseComponent();
                }));
                hidden.CloseComponent();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(26, "\r\n\r\n");

            // Narrow screens
            builder.OpenComponent<MudHidden>(27);
            // SmAndDown with Invert shows this copy only on small and extra-small screens, the
            // complement of the MdAndUp copy above.
            builder.AddComponentParameter(28, "Breakpoint", Breakpoint.SmAndDown);
            builder.AddComponentParameter(29, "Invert", true);
            builder.AddAttribute(30, "ChildContent", (RenderFragment)(hidden =>
            {
                hidden.OpenComponent<ImageBackground>(31);
                hidden.AddComponentParameter(32, "ImgSrc", ImgSrc);
                hidden.AddComponentParameter(33, "DarkenImage", true);
                // The narrow copy sets a fixed Height of 250 where the wide copy sets only
                // MinHeight 150.
                hidden.AddComponentParameter(34, "Height", (int?)250);
                hidden.AddComponentParameter(35, "FullWidth", true);
                hidden.AddAttribute(36, "ChildContent", (RenderFragment)(background =>
                {
                    background.OpenComponent<MudStack>(37);
                    background.AddComponentParameter(38, "Class", "color-white text-shadow");
                    background.AddComponentParameter(39, "Justify", (Justify?)Justify.SpaceAround);
                    background.AddComponentParameter(40, "Style", "height: 100%");
                    background.AddAttribute(41, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<MudText>(42);
                        stack.AddComponentParameter(43, "Typo", Typo.h1);
                        stack.AddComponentParameter(44, "Align", Align.Center);
                        stack.AddAttribute(45, "ChildContent", (RenderFragment)(text => text.AddContent(46, Title)));
                        stack.CloseComponent();
                        stack.AddMarkupContent(47, "\r\n\r\n            ");
                        stack.OpenComponent<MudContainer>(48);
                        stack.AddComponentParameter(49, "MaxWidth", MaxWidth.Medium);
                        stack.AddAttribute(50, "ChildContent", (RenderFragment)(container => container.AddContent(51, SubSection)));
                        stack.CloseComponent();
                    }));
                    background.CloseComponent();
                }));
                hidden.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
