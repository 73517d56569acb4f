/*
 * Renders a page selector in two hand-built layouts, one shown from the small breakpoint up and
 * one only on extra-small screens. Both place a MudPagination between a previous and a next
 * control. Every click, on a page number or on either arrow, is reported through the single
 * SelectedChanged callback with the requested page number. The component keeps no state of its
 * own: CurrentPage is only read, so the parent must set it from the callback for the selection to
 * move. PaginationContents carries Previous/Next strings, and PaginationLoading draws a plain
 * placeholder block.
 */
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.Pagination;

/// <summary>
/// Required Previous and Next strings with a constant Id equal to the class name; Pagination itself
/// takes its labels from the PreviousButtonLabel and NextButtonLabel parameters.
/// </summary>
public class PaginationContents : IContents
{
    public const string Id = "PaginationContents";
    
    public required string Previous { get; init; }
    public required string Next { get; init; }
}

public class Pagination : ComponentBase
{
    #region Parameters

    /// <summary>
    /// Page numbers are 1-based: the previous control disables at 1 and the next at NumPages, and
    /// this value goes straight to MudPagination as Selected.
    /// </summary>
    [Parameter, EditorRequired] public required int CurrentPage { get; set; }
    [Parameter, EditorRequired] public required int NumPages { get; set; }
    /// <summary>
    /// Receives the target page from the arrows (CurrentPage minus or plus one) and from
    /// MudPagination page clicks; with CurrentPage 4, previous reports 3 and next reports 5.
    /// </summary>
    [Parameter, EditorRequired] public required EventCallback<int> SelectedChanged { get; set; }

    /// <summary>
    /// Rendered as MarkupString, so HTML in these labels is emitted as markup rather than escaped;
    /// null falls back to "Previous"/"Next". Only the wide layout shows them, since the narrow one
    /// uses icons.
    /// </summary>
    [Parameter] public string? NextButtonLabel { get; set; }
    [Parameter] public string? PreviousButtonLabel { get; set; }
    /// <summary>
    /// CSS class applied to both MudPagination instances; defaults to the vertical margin my-8.
    /// </summary>
    [Parameter] public string VerticalPaddingClass { get; set; } = "my-8";
    [Parameter] public string? ContainerClass { get; set; }
    /// <summary>
    /// Disables all three controls in both layouts at once, on top of the first-page and last-page
    /// checks.
    /// </summary>
    [Parameter] public bool Disabled { get; set; }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Sequence numbers are fixed literals, unique across the method, so Blazor's diff can match
    /// nodes between renders; a new node needs a new unused literal, not a computed number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // MudHidden with Invert shows its content only at the given breakpoint, so this wide
        // layout appears from the small breakpoint upward.
        builder.OpenComponent<MudHidden>(0);
        builder.AddComponentParameter(1, "Breakpoint", Breakpoint.SmAndUp);
        builder.AddComponentParameter(2, "Invert", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(wide =>
        {
            wide.OpenComponent<MudStack>(4);
            wide.AddComponentParameter(5, "Row", true);
            wide.AddComponentParameter(6, "Justify", Justify.Center);
            wide.AddComponentParameter(7, "AlignItems", AlignItems.Center);
            // ContainerClass is appended after a space, and a null value adds nothing. The wide
            // layout adds horizontal padding px-4, which the narrow one omits.
            wide.AddComponentParameter(8, "Class", "bg-color-white ivg-pagination px-4 " + ContainerClass);
            wide.AddComponentParameter(9, "Style", "width: 100%");
            wide.AddAttribute(10, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<MudButton>(11);
                row.AddComponentParameter(12, "Variant", Variant.Text);
                // Disabled on page 1, so this button never asks for page 0.
                row.AddComponentParameter(13, "Disabled", CurrentPage == 1 || Disabled);
                // Invokes the parent's callback directly; nothing here changes CurrentPage, so the
                // shown page stays put until the parent re-renders with the new value.
                row.AddComponentParameter(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedChanged.InvokeAsync(CurrentPage - 1)));
                row.AddComponentParameter(15, "Class", "ivg-pagination-prev");
                row.AddAttribute(16, "ChildContent", (RenderFragment)(label => label.AddContent(17, (MarkupString)(PreviousButtonLabel ?? "Previous"))));
                row.CloseComponent();
                row.AddMarkupContent(18, "\r\n\r\n        ");
                row.OpenComponent<MudPagination>(19);
                row.AddComponentParameter(20, "Class", VerticalPaddingClass);
                // One boundary page at each end and three middle pages around the selection; the
                // narrow layout cuts the middle to one to save width.
                row.AddComponentParameter(21, "BoundaryCount", 1);
                row.AddComponentParameter(22, "MiddleCount", 3);
                row.AddComponentParameter(23, "Variant", Variant.Outlined);
                row.AddComponentParameter(24, "Selected", CurrentPage);
                row.AddComponentParameter(25, "Color", Color.Primary);
                row.AddComponentParameter(26, "Count", NumPages);
                // MudPagination's own arrows are turned off because the surrounding buttons
                // replace them.
                row.AddComponentParameter(27, "ShowNextButton", false);
                row.AddComponentParameter(28, "ShowPreviousButton", false);
                // Wraps the parent's callback so page-number clicks inside MudPagination reach the
                // same handler as the arrows.
                row.AddComponentParameter(29, "SelectedChanged", EventCallback.Factory.Create<int>(this, SelectedChanged));
                row.AddComponentParameter(30, "Disabled", Disabled);
                row.CloseComponent();
                row.AddMarkupContent(31, "\r\n\r\n        ");
                row.OpenComponent<MudButton>(32);
                row.AddComponentParameter(33, "Variant", Variant.Text);
                // Disabled when CurrentPage equals NumPages, that is, on the last page.
                row.AddComponentParameter(34, "Disabled", CurrentPage == NumPages || Disabled);
                row.AddComponentParameter(35, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedChanged.InvokeAsync(CurrentPage + 1)));
                row.AddComponentParameter(36, "Class", "ivg-pagination-next");
                row.AddAttribute(37, "ChildContent", (RenderFragment)(label => label.AddContent(38, (MarkupString)(NextButtonLabel ?? "Next"))));
                row.CloseComponent();
            }));
            wide.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(39, "\r\n\r\n");
        // Second MudHidden, shown only at the Xs breakpoint, renders the compact layout with icon
        // buttons; its enable rules and callbacks mirror the wide layout.
        builder.OpenComponent<MudHidden>(40);
        builder.AddComponentParameter(41, "Breakpoint", Breakpoint.Xs);
        builder.AddComponentParameter(42, "Invert", true);
        builder.AddAttribute(43, "ChildContent", (RenderFragment)(narrow =>
        {
            narrow.OpenComponent<MudStack>(44);
            narrow.AddComponentParameter(45, "Row", true);
            narrow.AddComponentParameter(46, "Justify", Justify.Center);
            narrow.AddComponentParameter(47, "AlignItems", AlignItems.Center);
            narrow.AddComponentParameter(48, "Class", "bg-color-white ivg-pagination " + ContainerClass);
            narrow.AddComponentParameter(49, "Style", "width: 100%");
            narrow.AddAttribute(50, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<MudIconButton>(51);
                // Previous gets tabindex 1 and next gets 2; the page numbers between them carry no
                // tabindex here.
                row.AddComponentParameter(52, "tabindex", "1");
                row.AddComponentParameter(53, "aria-label", "Go to previous");
                row.AddComponentParameter(54, "Disabled", CurrentPage == 1 || Disabled);
                row.AddComponentParameter(55, "Size", Size.Medium);
                row.AddComponentParameter(56, "Style", "z-index:3;opacity:0.9;");
                // The icon is given as inline SVG path markup, and the aria-label above supplies
                // the accessible name because the button has no text.
                row.AddComponentParameter(57, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.41 7.41L14 6l-6 6 6 6 1.41-1.41L10.83 12z\"/>");
                row.AddComponentParameter(58, "Class", "mr-1");
                row.AddComponentParameter(59, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedChanged.InvokeAsync(CurrentPage - 1)));
                row.CloseComponent();
                row.AddMarkupContent(60, "\r\n\r\n\r\n        ");
                row.OpenComponent<MudPagination>(61);
                row.AddComponentParameter(62, "Class", VerticalPaddingClass);
                row.AddComponentParameter(63, "BoundaryCount", 1);
                // Only one middle page beside the selection and the boundaries, keeping the row
                // narrow on small screens.
                row.AddComponentParameter(64, "MiddleCount", 1);
                row.AddComponentParameter(65, "Variant", Variant.Outlined);
                row.AddComponentParameter(66, "Selected", CurrentPage);
                row.AddComponentParameter(67, "Color", Color.Primary);
                row.AddComponentParameter(68, "Count", NumPages);
                row.AddComponentParameter(69, "ShowNextButton", false);
                row.AddComponentParameter(70, "ShowPreviousButton", false);
                row.AddComponentParameter(71, "SelectedChanged", EventCallback.Factory.Create<int>(this, SelectedChanged));
                row.AddComponentParameter(72, "Disabled", Disabled);
                row.CloseComponent();
                row.AddMarkupContent(73, "\r\n\r\n        ");
                row.OpenComponent<MudIconButton>(74);
                row.AddComponentParameter(75, "tabindex", "2");
                row.AddComponentParameter(76, "aria-label", "Go to next");
                row.AddComponentParameter(77, "Disabled", CurrentPage == NumPages || Disabled);
                row.AddComponentParameter(78, "Size", Size.Medium);
                row.AddComponentParameter(79, "Style", "z-index:3;opacity:0.9;");
                row.AddComponentParameter(80, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M10 6L8.59 7.41 13.17 12l-4.58 4.59L10 18l6-6z\"/>");
                row.AddComponentParameter(81, "Class", "ml-1");
                row.AddComponentParameter(82, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedChanged.InvokeAsync(CurrentPage + 1)));
                row.CloseComponent();
            }));
            narrow.CloseComponent();
        }));
        builder.CloseComponent();
    }

    #endregion
}

/// <summary>
/// Draws only a white div 62px tall; it takes no parameters and shows no pagination controls.
/// </summary>
public class PaginationLoading : ComponentBase
{
    #region Protected Methods

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<div class=\"bg-color-white\" style=\"height: 62px\"></div>");
    }

    #endregion
}
