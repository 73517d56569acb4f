/*
 * Renders a flat square card with a red icon, a red centered h4 statistic and a centered h4 label,
 * all read from the required Props object. When Props.Stat is null the statistic shows the text
 * N/A. Otherwise a NumberRampDisplay gets the value as its target and FormatNumber as its
 * formatter, so the numbers it shows are grouped using the culture named by AppState.MrCulture.
 */
using System.Globalization;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using MudBlazor;
using RuntimeHelpers = Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;

public class ResearchCard : IVG_ComponentBase {

    /// <summary>
    /// The integer first argument of each builder call is a sequence number that Blazor uses to
    /// match frames between renders, so each one must stay constant and unique within this method.
    /// </summary>
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::MudBlazor.MudPaper>(0);
        __builder.AddComponentParameter(1, "Elevation", (object) RuntimeHelpers.TypeCheck<int>(0));
        __builder.AddComponentParameter(2, "Class", (object) "research-card");
        __builder.AddComponentParameter(3, "Square", (object) RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddAttribute(4, "ChildContent", (RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<global::MudBlazor.MudIcon>(5);
            __builder2.AddComponentParameter(6, "Color", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(Color.Error));
            __builder2.AddComponentParameter(7, "Icon", (object) RuntimeHelpers.TypeCheck<string>(this.Props.Icon));
            __builder2.AddComponentParameter(8, "Style", (object) "font-size: 3.5rem;");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(9, "\r\n\r\n    ");
            __builder2.OpenComponent<global::MudBlazor.MudText>(10);
            __builder2.AddComponentParameter(11, "Color", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(Color.Error));
            __builder2.AddComponentParameter(12, "Align", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(Align.Center));
            __builder2.AddComponentParameter(13, "Typo", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(Typo.h4));
            __builder2.AddAttribute(14, "ChildContent", (RenderFragment) (__builder3 =>
            {
                // Checking HasValue before reading Value keeps a null Stat from throwing, and null
                // shows N/A rather than a number.
                if (!this.Props.Stat.HasValue)
                {
                    __builder3.AddMarkupContent(15, "<span>N/A</span>");
                }
                else
                {
                    __builder3.OpenComponent<NumberRampDisplay>(16);
                    __builder3.AddComponentParameter(17, "TargetNumber", (object) RuntimeHelpers.TypeCheck<int>(this.Props.Stat.Value));
                    // A new delegate is created on each render, and it is bound to this instance,
                    // so every call reads the current AppState culture.
                    __builder3.AddComponentParameter(18, "Formatter", (object) new Func<int, string>(this.FormatNumber));
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(19, "\r\n\r\n    ");
            __builder2.OpenComponent<global::MudBlazor.MudText>(20);
            __builder2.AddComponentParameter(21, "Align", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(Align.Center));
            __builder2.AddComponentParameter(22, "Typo", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(Typo.h4));
            __builder2.AddAttribute(23, "ChildContent", (RenderFragment) (__builder3 =>
            {
                __builder3.AddContent(24, (object) this.Props.Label);
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    [Parameter]
    public required ResearchCardProps Props { get; set; }

    /// <summary>
    /// N0 adds thousands separators and no decimals: 1234567 under en-US gives 1,234,567. A new
    /// CultureInfo is built from AppState.MrCulture on every call, so an unknown culture name
    /// throws CultureNotFoundException here.
    /// </summary>
    private string FormatNumber(int num)
    {
        return num.ToString("N0", new CultureInfo(AppState.MrCulture));
    }

    
    /// <summary>
    /// Every property is required and init-only, so a card always gets an icon, a label and an
    /// explicitly set Stat, which may be null, and none of them can change after construction.
    /// </summary>
    public class ResearchCardProps
    {
        public required string Icon { get; init; }
        public required int? Stat { get; init; }
        public required string Label { get; init; }
    }
}
