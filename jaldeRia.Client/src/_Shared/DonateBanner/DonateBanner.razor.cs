/*
 * Renders a donation banner: a darkened, full-width background image with a title, a description
 * and a button that links to /give. Content is loaded through FetchContent under the key
 * DonateBannerContent. FetchContent shows a rectangle skeleton while loading and then calls the
 * OkView template with the loaded content. Any text set through a component parameter overrides
 * the matching loaded value, and ImageUrl falls back to a default image when it is empty.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.Extensions;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.DonateBanner;

public class DonateBanner : IVG_ComponentBase
{
    [Parameter] public string Title { get; set; }
    [Parameter] public string Description { get; set; }
    [Parameter] public string ButtonText { get; set; }
    [Parameter] public string ImageUrl { get; set; }

    /// <summary>
    /// Used when ImageUrl is null or empty.
    /// </summary>
    private const string DEFAULT_IMAGE_URL = "/images/donate-banner.png";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FetchContent<DonateBannerContent>>(0);
        builder.AddComponentParameter(1, "ComponentK", "DonateBannerContent");
        // The template takes the loaded content (pageContext) and returns a fragment whose builder
        // (banner) is passed to BuildBanner; BuildBanner and BuildContent use sequence numbers 3
        // to 43, so the loading view continues at 44.
        builder.AddAttribute(2, "OkView", (RenderFragment<DonateBannerContent>)(pageContext => banner => BuildBanner(banner, pageContext)));
        builder.AddAttribute(44, "LoadingView", (RenderFragment)(loading =>
        {
            loading.OpenComponent<MudSkeleton>(45);
            loading.AddComponentParameter(46, "SkeletonType", SkeletonType.Rectangle);
            loading.AddComponentParameter(47, "Width", "100%");
            loading.AddComponentParameter(48, "Height", "200");
            loading.AddComponentParameter(49, "Class", "rounded-sm");
            loading.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildBanner(RenderTreeBuilder builder, DonateBannerContent pageContext)
    {
        // Wraps the banner so it can be reached through the fragment id donate_banner.
        builder.OpenComponent<NavigableByFragment>(3);
        builder.AddComponentParameter(4, "FragmentId", "donate_banner");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(fragment =>
        {
            fragment.OpenComponent<ImageBackground>(6);
            fragment.AddComponentParameter(7, "ImgSrc", ImageUrl.IsNullOrEmpty() ? DEFAULT_IMAGE_URL : ImageUrl);
            fragment.AddComponentParameter(8, "MinHeight", (int?)180);
            fragment.AddComponentParameter(9, "FullWidth", true);
            fragment.AddComponentParameter(10, "DarkenImage", true);
            fragment.AddAttribute(11, "ChildContent", (RenderFragment)(background =>
            {
                background.OpenComponent<MudStack>(12);
                background.AddComponentParameter(13, "Class", "color-white px-8");
                background.AddComponentParameter(14, "Spacing", 4);
                background.AddComponentParameter(15, "Justify", (Justify?)Justify.Center);
                background.AddComponentParameter(16, "AlignItems", (AlignItems?)AlignItems.Center);
                background.AddComponentParameter(17, "Style", "height: 100%;");
                // The stack centres the texts and the button in both directions and fills the
                // height of the background.
                background.AddAttribute(18, "ChildContent", (RenderFragment)(stack => BuildContent(stack, pageContext)));
                background.CloseComponent();
            }));
            fragment.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildContent(RenderTreeBuilder builder, DonateBannerContent pageContext)
    {
        builder.OpenComponent<MudText>(19);
        builder.AddComponentParameter(20, "Typo", Typo.h4);
        builder.AddComponentParameter(21, "Align", Align.Center);
        builder.AddComponentParameter(22, "Class", "text-shadow");
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(title =>
            title.AddContent(24, !Title.IsNullOrEmpty() ? Title.AsMarkupString() : pageContext?.Title.AsMarkupString())));
        builder.CloseComponent();
        builder.AddMarkupContent(25, "\r\n\r\n                    ");

        builder.OpenComponent<MudHidden>(26);
        // The description is left out on small screens and below, while the title and the button
        // always show.
        builder.AddComponentParameter(27, "Breakpoint", Breakpoint.SmAndDown);
        builder.AddAttribute(28, "ChildContent", (RenderFragment)(hidden =>
        {
            hidden.OpenComponent<MudText>(29);
            hidden.AddComponentParameter(30, "Typo", Typo.body2);
            hidden.AddComponentParameter(31, "Align", Align.Center);
            hidden.AddComponentParameter(32, "Style", "max-width: 750px");
            hidden.AddComponentParameter(33, "Class", "text-shadow");
            hidden.AddAttribute(34, "ChildContent", (RenderFragment)(description =>
                description.AddContent(35, !Description.IsNullOrEmpty() ? Description.AsMarkupString() : pageContext?.Description.AsMarkupString())));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(36, "\r\n\r\n                    ");

        builder.OpenComponent<MudButton>(37);
        builder.AddComponentParameter(38, "ButtonType", ButtonType.Button);
        // The button always links to /give whatever content is loaded; its label follows the same
        // rule of parameter first, then loaded content.
        builder.AddComponentParameter(39, "Href", "/give");
        builder.AddComponentParameter(40, "Variant", Variant.Filled);
        builder.AddComponentParameter(41, "Color", Color.Error);
        builder.AddAttribute(42, "ChildContent", (RenderFragment)(button =>
            button.AddContent(43, !ButtonText.IsNullOrEmpty() ? ButtonText.AsMarkupString() : pageContext?.ButtonText.AsMarkupString())));
        builder.CloseComponent();
    }
}
