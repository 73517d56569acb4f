using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.Search;
public class BallotMeasureSearchResultPlaceholder : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Justify", (Justify?)Justify.Center);
        builder.AddComponentParameter(2, "Style", "width: 100%;");
        builder.AddComponentParameter(3, "Spacing", 1);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<MudText>(5);
            stackBuilder.AddComponentParameter(6, "Typo", Typo.body1);
            stackBuilder.AddComponentParameter(7, "Style", "font-weight: 600;");
            // A non-breaking space is added as markup so each line keeps its normal text height.
            // An empty MudText would collapse and make the placeholder shorter than a real result.
            stackBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(9, "&nbsp;")));
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<MudText>(11);
            stackBuilder.AddComponentParameter(12, "Typo", Typo.body2);
            stackBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(14, "&nbsp;")));
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
