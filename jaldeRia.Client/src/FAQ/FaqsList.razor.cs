/*
 * Shows a set of question-and-answer entries as a responsive grid of FaqCard components, or an
 * info alert when there are none. The alert text comes from FaqPageContents cascaded by an
 * ancestor, so this component must sit inside that cascade.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.FAQ;

public class FaqsList : ComponentBase
{
    /// <summary>
    /// Initialised with null! because an ancestor cascade must supply it; outside such a cascade,
    /// reading NoneFound in the empty branch would throw.
    /// </summary>
    [CascadingParameter]
    private FaqPageContents _contents { get; set; } = null!;

    [Parameter]
    public required IEnumerable<QuestionAnswerModel> List { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Null and empty lists both take this branch. The early return keeps the grid from being
        // built around no cards.
        if (Castle.Core.Internal.CollectionExtensions.IsNullOrEmpty(List))
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "style", "height: 200px");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudAlert>(3);
                stack.AddComponentParameter(4, "Variant", Variant.Filled);
                stack.AddComponentParameter(5, "Severity", Severity.Info);
                stack.AddComponentParameter(6, "ContentAlignment", HorizontalAlignment.Center);
                stack.AddAttribute(7, "ChildContent",
                    (RenderFragment)(alert => alert.AddContent(8, _contents.NoneFound.AsMarkupString())));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<MudContainer>(9);
        builder.AddComponentParameter(10, "Fixed", true);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudGrid>(12);
            container.AddComponentParameter(13, "Spacing", 4);
            // Centring places a partly filled last row in the middle, such as the lone seventh
            // card when three cards fit per row.
            container.AddComponentParameter(14, "Justify", Justify.Center);
            container.AddAttribute(15, "ChildContent", (RenderFragment)BuildCards);
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildCards(RenderTreeBuilder builder)
    {
        // The same sequence numbers repeat on each pass, which Blazor allows in loops; without
        // keys, cards are matched by position when the list changes.
        foreach (var item in List)
        {
            builder.OpenComponent<MudItem>(16);
            // On MudBlazor's 12-column grid these widths give one card per row on small screens,
            // two from md and three from lg. For example, seven items at lg fill rows of 3, 3 and
            // 1.
            builder.AddComponentParameter(17, "xs", 12);
            builder.AddComponentParameter(18, "md", 6);
            builder.AddComponentParameter(19, "lg", 4);
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(cell =>
            {
                cell.OpenComponent<FaqCard>(21);
                cell.AddComponentParameter(22, "FAQ", item);
                cell.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
