/*
 * Fetches OtherMaterialsAvailableBannerContent through FetchContent, using a ComponentK string
 * equal to the type's name. It renders a centered stack of a PageHeadingBanner titled with the
 * content's Heading, above a StoreItemsBanner given its CallToAction.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.StoreItemBanner;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Act;

public class OtherMaterialsAvailableBanner : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Only an OkView fragment is passed here, with no LoadingView as on the act landing page;
        // the content object arrives as its argument named context.
        __builder.OpenComponent<FetchContent<OtherMaterialsAvailableBannerContent>>(0);
        __builder.AddComponentParameter(1, "ComponentK", "OtherMaterialsAvailableBannerContent");
        __builder.AddAttribute(2, "OkView", (RenderFragment<OtherMaterialsAvailableBannerContent>)(context => (__builder2) =>
        {
            __builder2.OpenComponent<MudStack>(3);
            __builder2.AddComponentParameter(4, "AlignItems", AlignItems.Center);
            __builder2.AddAttribute(5, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<PageHeadingBanner>(6);
                __builder3.AddComponentParameter(7, "Title", context.Heading);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(8, "\r\n\r\n            ");
                __builder3.OpenComponent<StoreItemsBanner>(9);
                __builder3.AddComponentParameter(10, "CallToActionText", context.CallToAction);
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
