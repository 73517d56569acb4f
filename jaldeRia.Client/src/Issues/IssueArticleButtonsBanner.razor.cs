/*
 * Renders an issue picker: a centered subtitle followed by a responsive grid with one link button
 * per entry in ArticleOptions, each pointing at /issue/{Id}. The button whose Id equals
 * SelectedArticleId gets the "active" class from CalculateButtonClass and a check-mark start icon
 * chosen by ShowIcon.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Issues;

public class IssueArticleButtonsBanner
    : IVG_ComponentBase
{
    #region Parameters
    #region required
    [Parameter]
    public required string ChooseIssueSubtitle { get; set; }

    [Parameter]
    public required IEnumerable<(int Id, string Name)> ArticleOptions { get; set; }

    [Parameter]
    public required int SelectedArticleId { get; set; }
    #endregion
    #endregion

    /// <summary>
    /// SVG path markup handed to the button as StartIcon, only for the selected article.
    /// </summary>
    private const string CheckIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M9 16.17L4.83 12l-1.42 1.41L9 19 21 7l-1.41-1.41L9 16.17z\"/>";

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Typo", Typo.h4);
        builder.AddComponentParameter(2, "Align", Align.Center);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
            text.AddContent(4, ChooseIssueSubtitle.AsMarkupString())));
        builder.CloseComponent();
        // Literal markup puts a line break between the subtitle and the grid.
        builder.AddMarkupContent(5, "\r\n<br>\r\n");
        builder.OpenComponent<MudContainer>(6);
        builder.AddComponentParameter(7, "MaxWidth", MaxWidth.ExtraLarge);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudGrid>(9);
            // Centered justification keeps a short last row in the middle, such as the fourth of
            // four buttons at md width.
            container.AddComponentParameter(10, "Justify", Justify.Center);
            container.AddComponentParameter(11, "Spacing", 3);
            // RenderOptions is converted to a RenderFragment, so ArticleOptions is enumerated
            // again on every render; an empty sequence leaves an empty grid below the subtitle.
            container.AddAttribute(12, "ChildContent", (RenderFragment)RenderOptions);
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderOptions(RenderTreeBuilder grid)
    {
        // Id and Name are fresh variables on each iteration, so each button's lambda captures its
        // own entry rather than the last one.
        foreach (var (Id, Name) in ArticleOptions)
        {
            grid.OpenComponent<MudItem>(0);
            // md 4, sm 6 and xs 12 give three buttons per row from md up (12/4), two on sm (12/6)
            // and one on xs.
            grid.AddComponentParameter(1, "md", 4);
            grid.AddComponentParameter(2, "sm", 6);
            grid.AddComponentParameter(3, "xs", 12);
            grid.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<PRIVEMEX_Button>(5);
                item.AddComponentParameter(6, "Variant", Variant.Filled);
                item.AddComponentParameter(7, "Color", Color.Secondary);
                item.AddComponentParameter(8, "Href", $"/issue/{Id}");
                item.AddComponentParameter(9, "Class", CalculateButtonClass(Id));
                item.AddComponentParameter(10, "FullWidth", true);
                item.AddComponentParameter(11, "StartIcon", ShowIcon(Id) ? CheckIcon : null);
                item.AddAttribute(12, "ChildContent", (RenderFragment)(button => button.AddContent(13, Name)));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }
    }
    #endregion


    #region Methods

    /// <summary>
    /// Returns "active" only for the selected id: with SelectedArticleId 3, Id 3 gets "active" and
    /// every other Id an empty class; duplicate ids of 3 would all be marked.
    /// </summary>
    private string CalculateButtonClass(int Id)
    {
        if (Id != this.SelectedArticleId)
        {
            return "";
        }
        return "active";
    }

    private bool ShowIcon(int id) => id == this.SelectedArticleId;
    #endregion
}
