/*
 * Shows a message as a full-width, centered banner, or shows nothing when the text is empty.
 * BuildRenderTree nests a MudPaper, a centered MudStack and an IVG_Text around the text. The
 * stack's inline style comes from GetStyle, which combines the color and weight parameters with
 * fixed padding, and Class adds extra CSS classes to that same stack.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.Extensions;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared;

public class AlertBanner : IVG_ComponentBase
{
    [Parameter] public required string Text { get; set; }
    [Parameter] public required Typo Typography { get; set; } = Typo.body1;
    [Parameter] public string BackgroundColor { get; set; } = "#f0f0f4";
    [Parameter] public string TextColor { get; set; } = "#294E7B";
    [Parameter] public string FontWeight { get; set; } = "400";
    [Parameter] public string Class { get; set; } = "";

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Skips all output when Text.IsNullOrEmpty() is true, so an empty message leaves no blank
        // paper on the page.
        if (!Text.IsNullOrEmpty())
        {
            __builder.OpenComponent<MudPaper>(0);
            // The paper always spans its container, while the colors are applied to the inner
            // stack rather than to the paper.
            __builder.AddAttribute(1, "style", "width:100%");
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 =>
            {
                // <MudStack Justify="Justify.Center" AlignItems="AlignItems.Center" Style="@GetStyle()" Class="@Class">
                __builder2.OpenComponent<MudStack>(3);
                __builder2.AddAttribute(4, "Justify", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Justify?>(Justify.Center));
                __builder2.AddAttribute(5, "AlignItems", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<AlignItems?>(AlignItems.Center));
                // Style is rebuilt on each render, so changed color or weight parameters show up
                // on the next render.
                __builder2.AddAttribute(6, "Style", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetStyle()));
                __builder2.AddAttribute(7, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Class));
                __builder2.AddAttribute(8, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    //'    <IVG_Text Align="Align.Center">
                    __builder3.OpenComponent<IVG_Text>(9);
                    __builder3.AddAttribute(10, "Align", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Align>(Align.Center));
                    __builder3.AddAttribute(11, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        // The text goes through AsMarkupString before it is added as content,
                        // instead of being added as a plain string.
                        __builder4.AddContent(12, Text.AsMarkupString());
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
    private string GetStyle()
    {
        // With the defaults this yields "background-color:#f0f0f4; color:#294E7B; padding:0.5em;
        // font-weight:400;". Parameter values are inserted into the CSS as given.
        return $"background-color:{BackgroundColor}; color:{TextColor}; padding:0.5em; font-weight:{FontWeight};";
    }

}
