/*
 * Builds a full-width, darkened image banner 150 to 520 pixels tall with a centred heading and
 * optional subtext; Title and Subtext are passed through AsMarkupString before rendering. When
 * Subtext is present, the heading and subtext sit between two flex-grow spacer divs inside a
 * SpaceAround stack, and HideSubtextOnSmall can hide the subtext and both spacers on the smallest
 * screens. Without Subtext only the heading is rendered, placed by the stack's justification.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using jaldeRia.Shared.Utilities;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class SharedActHeroBanner : ComponentBase
    {

        [Parameter]
        public required string ImageSrc { get; set; }

        [Parameter]
        public required string Title { get; set; }

        [Parameter]
        public string? Subtext { get; set; }

        [Parameter]
        public bool HideSubtextOnSmall { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // "d-none d-sm-block" hides an element by default and shows it as a block from the sm
            // breakpoint up; the empty string leaves the spacers and subtext visible at every
            // width.
            var smallClass = HideSubtextOnSmall ? "d-none d-sm-block" : "";

            builder.OpenComponent<ImageBackground>(0);
            builder.AddComponentParameter(1, "ImgSrc", ImageSrc);
            builder.AddComponentParameter(2, "DarkenImage", true);
            builder.AddComponentParameter(3, "FullWidth", true);
            builder.AddComponentParameter(4, "MaxHeight", (int?)520);
            builder.AddComponentParameter(5, "MinHeight", (int?)150);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(background =>
            {
                background.OpenComponent<MudStack>(7);
                background.AddComponentParameter(8, "Class", "color-white px-4 text-shadow");
                background.AddComponentParameter(9, "Justify", (Justify?)Justify.SpaceAround);
                background.AddComponentParameter(10, "Style", "height: 100%");
                background.AddAttribute(11, "ChildContent", (RenderFragment)(stack =>
                {
                    // The two spacers share flex-grow-1, so they split any leftover height equally
                    // and keep the heading and subtext block vertically centred; with 200px to
                    // spare, each spacer takes 100px.
                    if (Subtext != null)
                    {
                        stack.OpenElement(12, "div");
                        stack.AddAttribute(13, "class", "flex-grow-1 " + smallClass);
                        stack.CloseElement();
                    }

                    stack.OpenComponent<IVG_Text>(14);
                    stack.AddComponentParameter(15, "Typo", Typo.h1);
                    stack.AddComponentParameter(16, "Align", Align.Center);
                    stack.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddContent(18, Title.AsMarkupString())));
                    stack.CloseComponent();

                    // Subtext is checked at three separate points because the top spacer, the
                    // container and the bottom spacer sit at different positions around the
                    // heading, each with its own fixed sequence numbers.
                    if (Subtext != null)
                    {
                        stack.OpenComponent<MudContainer>(19);
                        stack.AddComponentParameter(20, "MaxWidth", MaxWidth.Medium);
                        stack.AddComponentParameter(21, "Class", smallClass);
                        stack.AddAttribute(22, "ChildContent", (RenderFragment)(container =>
                        {
                            // The line break puts space between the heading and the subtext inside
                            // the container.
                            container.AddMarkupContent(23, "<br>\r\n                ");
                            container.OpenComponent<IVG_Text>(24);
                            container.AddComponentParameter(25, "Typo", Typo.body1);
                            container.AddComponentParameter(26, "Align", Align.Center);
                            container.AddAttribute(27, "ChildContent", (RenderFragment)(text => text.AddContent(28, Subtext.AsMarkupString())));
                            container.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }

                    if (Subtext != null)
                    {
                        stack.OpenElement(29, "div");
                        stack.AddAttribute(30, "class", "flex-grow-1 " + smallClass);
                        stack.CloseElement();
                    }
                }));
                background.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
