/*
 * Renders a full-width disclaimer banner: a flat paper with inline colors, font and centered text,
 * led by a superscript marker character. Every visual setting is a string parameter spliced
 * directly into the inline style, so values must be valid CSS such as "#fabe65" or "20px". The
 * component derives from IVG_ComponentBase rather than ComponentBase.
 */
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class DisclaimerBanner : IVG_ComponentBase
    {
        [Parameter,EditorRequired]
        public required string Text { get; set; }

        [Parameter]
        public string BackgroundColor { get; set; } = "#fabe65";

        [Parameter]
        public string TextColor { get; set; } = "#4b4b4b";

        [Parameter]
        public string FontWeight { get; set; } = "500";

        [Parameter]
        public string FontSize { get; set; } = "20px";

        [Parameter]
        public string DisclaimerChar { get; set; } = "*";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Text is checked without trimming. When the check finds it empty, nothing renders,
            // not even the outer div.
            if (!Text.IsNullOrEmpty())
            {
                // The outer div at 100% width gives the paper's margin:auto a full-width container
                // to center within.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "style", "width:100%");
                __builder.OpenComponent<MudPaper>(2);
                __builder.AddComponentParameter(3, "Style", GetStyle());
                __builder.AddComponentParameter(4, "Elevation", 0);
                __builder.AddAttribute(5, "ChildContent", (RenderFragment)(paper =>
                {
                    // The marker ("*" by default) is raised as superscript directly before the
                    // text, which is passed through AsMarkupString.
                    paper.OpenElement(6, "sup");
                    paper.AddContent(7, DisclaimerChar);
                    paper.CloseElement();
                    paper.AddContent(8, (Text).AsMarkupString());
                }));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// With the defaults this yields a #fabe65 background, #4b4b4b text, weight 500 and 20px
        /// size, plus fixed 0.5em padding and centered text.
        /// </summary>
        private string GetStyle()
        {
            return $"background-color:{BackgroundColor}; color:{TextColor};" +
                   $" padding:0.5em; text-align:center; margin:auto; font-weight:{FontWeight}; font-size:{FontSize};";
        }
    }
}
