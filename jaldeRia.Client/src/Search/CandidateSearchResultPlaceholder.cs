/*
 * Renders a full-width, vertically centred MudStack holding two MudText lines whose only content
 * is a non-breaking space. The first line is bold body1 and the second body2, so the block takes
 * the height of two lines of text while showing nothing. It has no parameters or state, so every
 * render produces the same tree.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

public class CandidateSearchResultPlaceholder : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudStack>(0);
        __builder.AddComponentParameter(1, nameof(MudStack.Justify), (Justify?)Justify.Center);
        __builder.AddComponentParameter(2, nameof(MudStack.Style), "width: 100%;");
        __builder.AddComponentParameter(3, nameof(MudStack.Spacing), 1);
        __builder.AddAttribute(4, nameof(MudStack.ChildContent), (RenderFragment)(builder =>
        {
            builder.OpenComponent<MudBlazor.MudText>(5);
            builder.AddComponentParameter(6, nameof(MudText.Typo), Typo.body1);
            builder.AddComponentParameter(7, nameof(MudText.Style), "font-weight: 600;");
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(textBuilder =>
            {
                // A plain space would collapse to nothing, which could let the line shrink to zero
                // height. The non-breaking space keeps a full line box at this typography.
                textBuilder.AddMarkupContent(9, "\r\n        &nbsp;\r\n    ");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(10, "\r\n    ");

            // The second blank line uses the smaller body2 typography and no weight override,
            // unlike the first.
            builder.OpenComponent<MudBlazor.MudText>(11);
            builder.AddComponentParameter(12, nameof(MudText.Typo), Typo.body2);
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddMarkupContent(14, "\r\n        &nbsp;\r\n    ");
            }));
            builder.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
