/*
 * Renders one clickable download card. An anchor to Url, opening in a new tab, wraps an elevated
 * fixed-size MudPaper that centers a download icon above the Text label. Both parameters are
 * required and set by the parent, as the download banner's Card helper does.
 */
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.DownloadResources;

public class DownloadResourcesCard : ComponentBase
{
    [Parameter]
    public required string Text { get; set; }
	[Parameter]
	public required string Url { get; set; }

	/// <summary>
	/// SVG markup handed to MudIcon as its Icon value and drawn in the Error color.
	/// </summary>
	private const string _svg = """<svg viewBox="0 0 32 32" xmlns="http://www.w3.org/2000/svg"><g id="a9148db4-8702-4948-b3d7-c33f0782daf4" data-name="Download"><path d="m28 24v-4a1 1 0 0 0 -2 0v4a1 1 0 0 1 -1 1h-18a1 1 0 0 1 -1-1v-4a1 1 0 0 0 -2 0v4a3 3 0 0 0 3 3h18a3 3 0 0 0 3-3zm-6.38-5.22-5 4a1 1 0 0 1 -1.24 0l-5-4a1 1 0 0 1 1.24-1.56l3.38 2.7v-13.92a1 1 0 0 1 2 0v13.92l3.38-2.7a1 1 0 1 1 1.24 1.56z"/></g></svg>""";
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The anchor is opened first and closed last, so the paper, icon and label together form
        // one link target; CloseElement must follow the component's CloseComponent to keep the
        // tree nested.
        __builder.OpenElement(0, "a");
        __builder.AddAttribute(1, "href", Url);
        __builder.AddAttribute(2, "target", "_blank");
        // noopener keeps the new tab from reaching this page through window.opener, and noreferrer
        // omits the Referer header.
        __builder.AddAttribute(3, "rel", "noopener noreferrer");

        __builder.OpenComponent<MudPaper>(4);
        __builder.AddComponentParameter(5, "Width", "290px");
        __builder.AddComponentParameter(6, "Height", "200px");
        __builder.AddComponentParameter(7, "Elevation", 7);
        __builder.AddComponentParameter(8, "Class", "rounded-lg hover-zoom");
        __builder.AddComponentParameter(9, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudStack>(0);
            paper.AddComponentParameter(1, "Justify", (Justify?)Justify.Center);
            paper.AddComponentParameter(2, "AlignItems", (AlignItems?)AlignItems.Center);
            // Full height lets the stack's centering place the icon and label in the middle of the
            // 200px paper.
            paper.AddComponentParameter(3, "Style", "height: 100%;");
            paper.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudIcon>(0);
                stack.AddComponentParameter(1, "Icon", _svg);
                stack.AddComponentParameter(2, "Color", Color.Error);
                stack.AddComponentParameter(3, "Style", "width: 45px; height: 40px");
                stack.CloseComponent();

                stack.OpenComponent<MudText>(4);
                stack.AddComponentParameter(5, "Typo", Typo.body1);
                stack.AddComponentParameter(6, "Align", Align.Center);
                stack.AddComponentParameter(7, "Style", "width: 200px;font-weight: 500;");
                stack.AddComponentParameter(8, "ChildContent", (RenderFragment)(text =>
                {
                    // The label goes through AsMarkupString, as the other components here do with
                    // fetched text.
                    text.AddContent(0, Text.AsMarkupString());
                }));
                stack.CloseComponent();
            }));
            paper.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.CloseElement();
    }
}
