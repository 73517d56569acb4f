/*
 * Renders a banner for each name in Images, twice per name: a large version shown only at medium
 * width and up, and a compact one shown only at small width and below. RenderHero wraps an
 * ImageBackground in a MudHidden whose Invert flag turns hiding at the breakpoint into showing
 * only there. Over the darkened image it stacks a title, the current date and a fixed subtext.
 */
using jaldeRia.Client.Components._Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using MudBlazor.Extensions;

namespace jaldeRia.Client.Components.Demo;

[Route("/demo/hero")]
public class HeroDemoPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        foreach (var image in Images)
        {
            // The two calls use sequence bases 0 and 4 because RenderHero writes four frames at
            // this level, numbered sequence to sequence + 3. Overlapping bases would give sibling
            // frames the same sequence numbers.
            RenderHero(builder, 0, image, Breakpoint.MdAndUp, true, Typo.h1, Typo.subtitle1, Typo.body1);
            RenderHero(builder, 4, image, Breakpoint.SmAndDown, false, Typo.h4, Typo.subtitle2, Typo.body2);
        }
    }

    private static void RenderHero(RenderTreeBuilder builder, int sequence, string image, Breakpoint breakpoint, bool fullWidth, Typo titleTypo, Typo dateTypo, Typo subtextTypo)
    {
        builder.OpenComponent<MudHidden>(sequence);
        builder.AddComponentParameter(sequence + 1, "Breakpoint", breakpoint);
        builder.AddComponentParameter(sequence + 2, "Invert", true);
        builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(hidden =>
        {
            // Nested fragments get their own builder, so sequence numbers restart here. The source
            // is built from the name, so "Utah_cap" becomes /images/test/Utah_cap.jpg.
            hidden.OpenComponent<ImageBackground>(0);
            hidden.AddComponentParameter(1, "ImgSrc", "/images/test/" + image + ".jpg");
            hidden.AddComponentParameter(2, "DarkenImage", true);
            // FullWidth is set only when requested; otherwise ImageBackground keeps its own
            // default.
            if (fullWidth)
            {
                hidden.AddComponentParameter(3, "FullWidth", true);
            }
            hidden.AddAttribute(4, "ChildContent", (RenderFragment)(background =>
            {
                background.OpenComponent<MudStack>(5);
                background.AddComponentParameter(6, "Class", "color-white");
                background.AddComponentParameter(7, "Justify", Justify.SpaceAround);
                background.AddComponentParameter(8, "Style", "height: 100%");
                background.AddAttribute(9, "ChildContent", (RenderFragment)(stack =>
                {
                    // The empty div gives SpaceAround three children to distribute instead of two,
                    // ahead of the title and the date block.
                    stack.AddMarkupContent(10, "<div></div>");
                    stack.OpenComponent<MudText>(11);
                    stack.AddComponentParameter(12, "Typo", titleTypo);
                    stack.AddComponentParameter(13, "Align", Align.Center);
                    stack.AddComponentParameter(14, "Class", "text-shadow");
                    stack.AddAttribute(15, "ChildContent", (RenderFragment)(title =>
                    {
                        // The fixed label goes in as markup, while the image name goes in through
                        // AddContent, which Blazor writes as encoded text.
                        title.AddMarkupContent(16, "Title of image: ");
                        title.AddContent(17, image);
                    }));
                    stack.CloseComponent();

                    stack.OpenComponent<MudItem>(18);
                    stack.AddAttribute(19, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudText>(20);
                        item.AddComponentParameter(21, "Typo", dateTypo);
                        item.AddComponentParameter(22, "Align", Align.Center);
                        item.AddAttribute(23, "ChildContent", (RenderFragment)(date =>
                        {
                            // This is read on every render, so the date shown is the local current
                            // date at render time.
                            date.AddContent(24, DateTime.Now.ToIsoDateString());
                        }));
                        item.CloseComponent();

                        item.OpenComponent<MudText>(25);
                        item.AddComponentParameter(26, "Typo", subtextTypo);
                        item.AddComponentParameter(27, "Align", Align.Center);
                        item.AddAttribute(28, "ChildContent", (RenderFragment)(subtext =>
                        {
                            subtext.AddMarkupContent(29, "More subtext");
                        }));
                        item.CloseComponent();
                    }));
                    stack.CloseComponent();
                }));
                background.CloseComponent();
            }));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private readonly IEnumerable<string> Images = new List<string>()
    {
        "Illinois_cap",
        "Kansas_cap",
        "New-Jersey_cap",
        "Utah_cap",
        "Voting-Address_all-states",
        "West-Virginia_cap",
    };
}
