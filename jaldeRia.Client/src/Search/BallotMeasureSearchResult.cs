/*
 * Renders one ballot-measure search hit as a link that opens, in a new tab, the election page
 * built by PageRoute.GetBallotMeasureElection from the measure and election keys. Inside the link,
 * a bold first line shows the measure text. A second line shows the election name and day,
 * separated by a vertical bar.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using IVG.Libs;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.Search;
public class BallotMeasureSearchResult : IVG_ComponentBase
{
    [CascadingParameter] public required SearchPageContents PageContents { get; set; }
    [Parameter] public required Shared.Services.Search.Models.SearchBallotMeasureResponse BallotMeasure { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The anchor wraps the whole stack, so the entire card is clickable. rel noopener
        // noreferrer keeps the new tab from reaching back through window.opener and from receiving
        // the referring URL.
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", PageRoute.GetBallotMeasureElection(BallotMeasure.BallotMeasureK, BallotMeasure.ElecK));
        builder.AddAttribute(2, "target", "_blank");
        builder.AddAttribute(3, "rel", "noopener noreferrer");
        builder.OpenComponent<MudStack>(4);
        builder.AddComponentParameter(5, "Justify", (Justify?)Justify.Center);
        builder.AddComponentParameter(6, "Style", "width: 100%;");
        builder.AddComponentParameter(7, "Spacing", 1);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<MudText>(9);
            stackBuilder.AddComponentParameter(10, "Typo", Typo.body1);
            stackBuilder.AddComponentParameter(11, "Style", "font-weight: 600;");
            stackBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(13, BallotMeasure.BallotMeasureText);
            }));
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<MudText>(15);
            stackBuilder.AddComponentParameter(16, "Typo", Typo.body2);
            stackBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(18, BallotMeasure.ElectionName);
                textBuilder.AddContent(19, " | ");
                // The election day is formatted with the culture held in AppState.MrCulture rather
                // than a fixed pattern.
                textBuilder.AddContent(20, FormatUtil.CultureFormatDate(BallotMeasure.ElecDay, AppState.MrCulture));
            }));
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }
}
