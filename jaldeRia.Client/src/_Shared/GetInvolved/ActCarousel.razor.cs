/*
 * Shows the chosen get-involved cards as a carousel, sizing them by screen width. Once
 * FetchContent supplies GetInvolvedContent, two MudHidden blocks each wrap a Carousel that holds
 * ActCarouselItems with the same cards and content. The first block shows full-size cards from md
 * up, and the second shows cards with Small set at sm and below. ButtonStyle is passed unchanged
 * to both carousels.
 */
using jaldeRia.Client.Components._Shared.Carousel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

namespace jaldeRia.Client.Components._Shared.GetInvolved;

public class ActCarousel : ComponentBase
{
    [Parameter]
    public required string Title { get; set; }

    [Parameter]
    public required IEnumerable<ActType> CardsToDisplay { get; set; }

    [Parameter]
    public string ButtonStyle { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<FetchContent<GetInvolvedContent>>(0);
        __builder.AddComponentParameter(1, "ComponentK", (object)"GetInvolvedContent");
        // The fetched content is passed on as PageContent, so ActCarouselItems never fetches
        // content itself.
        __builder.AddAttribute(2, "OkView", (RenderFragment<GetInvolvedContent>)delegate (GetInvolvedContent pageContext)
        {
            return delegate (RenderTreeBuilder __builder2)
            {
                __builder2.OpenComponent<MudBlazor.MudHidden>(3);
                // With Invert set to true, MudHidden shows its content only at the given
                // breakpoint, so this full-size carousel appears only from md up.
                __builder2.AddComponentParameter(4, "Breakpoint", (object)MudBlazor.Breakpoint.MdAndUp);
                __builder2.AddComponentParameter(5, "Invert", (object)true);
                __builder2.AddAttribute(6, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
                {
                    __builder3.OpenComponent<Carousel.Carousel>(7);
                    __builder3.AddComponentParameter(8, "ButtonStyle", (object)ButtonStyle);
                    __builder3.AddAttribute(9, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder4)
                    {
                        __builder4.OpenComponent<ActCarouselItems>(10);
                        __builder4.AddComponentParameter(11, "CardsToDisplay", (object)CardsToDisplay);
                        __builder4.AddComponentParameter(12, "PageContent", (object)pageContext);
                        __builder4.CloseComponent();
                    });
                    __builder3.CloseComponent();
                });
                __builder2.CloseComponent();
                // Plain whitespace markup placed between the two MudHidden blocks.
                __builder2.AddMarkupContent(13, "\r\n\r\n        ");
                __builder2.OpenComponent<MudBlazor.MudHidden>(14);
                // The SmAndDown block covers the widths below md, so the two blocks together span
                // every screen size.
                __builder2.AddComponentParameter(15, "Breakpoint", (object)MudBlazor.Breakpoint.SmAndDown);
                __builder2.AddComponentParameter(16, "Invert", (object)true);
                __builder2.AddAttribute(17, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
                {
                    __builder3.OpenComponent<Carousel.Carousel>(18);
                    __builder3.AddComponentParameter(19, "ButtonStyle", (object)ButtonStyle);
                    __builder3.AddAttribute(20, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder4)
                    {
                        __builder4.OpenComponent<ActCarouselItems>(21);
                        __builder4.AddComponentParameter(22, "CardsToDisplay", (object)CardsToDisplay);
                        __builder4.AddComponentParameter(23, "PageContent", (object)pageContext);
                        // Small switches ActCarouselItems to its reduced card dimensions; the
                        // larger carousel leaves it at its false default.
                        __builder4.AddComponentParameter(24, "Small", (object)true);
                        __builder4.CloseComponent();
                    });
                    __builder3.CloseComponent();
                });
                __builder2.CloseComponent();
            };
        });
        __builder.CloseComponent();
    }
}
