/*
 * Renders a full-width background image, darkened, with two centered h1 lines over it: the
 * Understanding text and, below it, the Topic in the warning color, both passed through
 * AsMarkupString. Its only inputs are these two strings and the image source. It derives from
 * plain ComponentBase and reads no app state.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Shared.Utilities;
using MudBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;


namespace jaldeRia.Client.Components.Issues;

public class IssueArticleHeroBanner
    : ComponentBase
{
    #region Parameters
    #region Required
    [Parameter]
    public required string Understanding { get; set; }

    [Parameter]
    public required string Topic { get; set; }

    [Parameter]
    public required string ImgSrc { get; set; }
    #endregion
    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ImageBackground>(0);
        builder.AddComponentParameter(1, "ImgSrc", ImgSrc);
        builder.AddComponentParameter(2, "DarkenImage", true);
        builder.AddComponentParameter(3, "FullWidth", true);
        // MinHeight 144 is handed to ImageBackground together with the darkening and full-width
        // flags.
        builder.AddComponentParameter(4, "MinHeight", 144);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(background =>
        {
            background.OpenComponent<MudStack>(6);
            background.AddComponentParameter(7, "Class", "color-white");
            background.AddComponentParameter(8, "Justify", Justify.Center);
            // Height 100% together with Justify.Center places the two headings along the stack's
            // vertical axis over the height of its container rather than only their own height.
            background.AddComponentParameter(9, "Style", "height: 100%");
            background.AddAttribute(10, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudText>(11);
                stack.AddComponentParameter(12, "Typo", Typo.h1);
                stack.AddComponentParameter(13, "Align", Align.Center);
                stack.AddComponentParameter(14, "Class", "text-shadow");
                stack.AddAttribute(15, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(16, Understanding.AsMarkupString())));
                stack.CloseComponent();
                stack.AddMarkupContent(17, "\r\n        ");
                stack.OpenComponent<MudText>(18);
                stack.AddComponentParameter(19, "Typo", Typo.h1);
                stack.AddComponentParameter(20, "Align", Align.Center);
                // Only the Topic line sets a Color; the Understanding line keeps the color coming
                // from the stack's color-white class.
                stack.AddComponentParameter(21, "Color", Color.Warning);
                stack.AddComponentParameter(22, "Class", "text-shadow");
                stack.AddAttribute(23, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(24, Topic.AsMarkupString())));
                stack.CloseComponent();
            }));
            background.CloseComponent();
        }));
        builder.CloseComponent();
    }
    #endregion
}
