/*
 * Draws a centred row with a Previous button, numbered page links and a Next button for a 1-based
 * list of pages. The component holds no page state of its own. Every control reports the requested
 * page through SelectedChanged, and the parent must feed the new value back as CurrentPage for the
 * highlight and button states to move. The pager's built-in arrows are hidden, so the two labelled
 * buttons take their place.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.FAQ;

public class FaqPagination : ComponentBase
{
    [Parameter]
    public required int CurrentPage { get; set; }

    [Parameter]
    public required int NumPages { get; set; }

    /// <summary>
    /// Receives the target page number from all three controls; this component never changes
    /// CurrentPage itself.
    /// </summary>
    [Parameter]
    public required EventCallback<int> SelectedChanged { get; set; }

    /// <summary>
    /// Both labels are cast to MarkupString, so any HTML they contain is rendered as markup. A null
    /// label falls back to the plain text "Next" or "Previous".
    /// </summary>
    [Parameter]
    public string? NextButtonLabel { get; set; }

    [Parameter]
    public string? PreviousButtonLabel { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Row", true);
        builder.AddComponentParameter(2, "Justify", (Justify?)Justify.Center);
        builder.AddComponentParameter(3, "AlignItems", (AlignItems?)AlignItems.Center);
        builder.AddComponentParameter(4, "Class", "bg-color-white mt-8 ivg-pagination px-4");
        builder.AddComponentParameter(5, "Style", "width: 100%");
        builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildControls);
        builder.CloseComponent();
    }

    private void BuildControls(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudButton>(7);
        builder.AddComponentParameter(8, "Variant", Variant.Text);
        // Disabled on page 1 so the click cannot emit page 0; with CurrentPage 3, clicking it
        // emits 2.
        builder.AddComponentParameter(9, "Disabled", CurrentPage == 1);
        builder.AddComponentParameter(10, "OnClick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedChanged.InvokeAsync(CurrentPage - 1)));
        builder.AddComponentParameter(11, "Class", "ivg-pagination-prev");
        builder.AddAttribute(12, "ChildContent",
            (RenderFragment)(label => label.AddContent(13, (MarkupString)(PreviousButtonLabel ?? "Previous"))));
        builder.CloseComponent();

        builder.OpenComponent<MudPagination>(15);
        builder.AddComponentParameter(16, "Class", "my-8");
        // BoundaryCount and MiddleCount set how many page links MudPagination keeps visible at the
        // ends and around the selected page.
        builder.AddComponentParameter(17, "BoundaryCount", 1);
        builder.AddComponentParameter(18, "MiddleCount", 3);
        builder.AddComponentParameter(19, "Variant", Variant.Outlined);
        builder.AddComponentParameter(20, "Selected", CurrentPage);
        builder.AddComponentParameter(21, "Color", Color.Primary);
        builder.AddComponentParameter(22, "Count", NumPages);
        // Hidden because the labelled MudButtons on either side already provide stepping.
        builder.AddComponentParameter(23, "ShowNextButton", false);
        builder.AddComponentParameter(24, "ShowPreviousButton", false);
        // The parent's callback is passed straight through, so clicking a page number reports that
        // page as it is, not as an offset.
        builder.AddComponentParameter(25, "SelectedChanged", EventCallback.Factory.Create<int>(this, SelectedChanged));
        builder.CloseComponent();

        builder.OpenComponent<MudButton>(27);
        builder.AddComponentParameter(28, "Variant", Variant.Text);
        // Disabled on the last page; with CurrentPage 3 of 5, clicking it emits 4.
        builder.AddComponentParameter(29, "Disabled", CurrentPage == NumPages);
        builder.AddComponentParameter(30, "OnClick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedChanged.InvokeAsync(CurrentPage + 1)));
        builder.AddComponentParameter(31, "Class", "ivg-pagination-next");
        builder.AddAttribute(32, "ChildContent",
            (RenderFragment)(label => label.AddContent(33, (MarkupString)(NextButtonLabel ?? "Next"))));
        builder.CloseComponent();
    }
}
