/*
 * Logs a visit for the demo images page, then renders a grid holding a single item. That item
 * contains one MudImage loaded from an absolute address, with a caption passed as its child
 * content.
 */
using IVG.Data.Libs;
using DbEnums = IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Demo;

[Route("/demo/images")]
public class ImagesPage : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // LogVisit gets DbEnums.WebPage.DemoImages as its page key; the test page passes
        // WebPage.Test to the same component.
        builder.OpenComponent<LogVisit>(0);
        builder.AddComponentParameter(1, "WebPageK", DbEnums.WebPage.DemoImages);
        builder.CloseComponent();

        builder.OpenComponent<MudGrid>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(4);
            grid.AddAttribute(5, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudImage>(6);
                item.AddComponentParameter(7, "Src", "https://site.example/images/Pages/About/our-partners/Partners-Hero.jpg");
                item.AddAttribute(8, "ChildContent", (RenderFragment)(image =>
                {
                    image.AddMarkupContent(9, "Our Partners");
                }));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
