/*
 * Shows three coverage figures side by side in a centered grid. Each one is a MapLegendItem with a
 * count, an uppercased label from the cascaded MapBannerContents, and a light, medium or dark
 * color class. The counts arrive as parameters and the labels through the cascade, so both must be
 * in place before the first render.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.MapBanner {
  public class MapLegend : ComponentBase {
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
      __builder.OpenComponent<MudGrid>(0);
      __builder.AddComponentParameter(1, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Justify>(MudBlazor.Justify.Center));
      __builder.AddAttribute(2, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
        __builder2.OpenComponent<MudItem>(3);
        __builder2.AddAttribute(4, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MapLegendItem>(5);
          // The federal count pairs with the FederalCoverage label and the light color, and the
          // three cells run from light to dark.
          __builder3.AddComponentParameter(6, "Stat", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(FederalCoverageCount));
          // ToUpper uses the current culture, so the label's casing can differ between cultures. A
          // null FederalCoverage throws here.
          __builder3.AddComponentParameter(7, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Contents.FederalCoverage.ToUpper()));
          // These literals equal MapLegendItem.LegendColor.Light, Medium and Dark, so keep them in
          // step if the CSS class names change.
          __builder3.AddComponentParameter(8, "ColorClass", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("legend-light-color"));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(9, "\r\n    ");
        __builder2.OpenComponent<MudItem>(10);
        __builder2.AddAttribute(11, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MapLegendItem>(12);
          __builder3.AddComponentParameter(13, "Stat", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(StatewideCoverageCount));
          __builder3.AddComponentParameter(14, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Contents.StatewideCoverage.ToUpper()));
          __builder3.AddComponentParameter(15, "ColorClass", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("legend-medium-color"));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(16, "\r\n    ");
        __builder2.OpenComponent<MudItem>(17);
        __builder2.AddAttribute(18, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MapLegendItem>(19);
          // FullCoverageCount is shown with the StateLegislativeCoverage label and gets the
          // darkest color.
          __builder3.AddComponentParameter(20, "Stat", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(FullCoverageCount));
          __builder3.AddComponentParameter(21, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Contents.StateLegislativeCoverage.ToUpper()));
          __builder3.AddComponentParameter(22, "ColorClass", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("legend-dark-color"));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
      }));
      __builder.CloseComponent();
    }
    /// <summary>
    /// This unnamed cascade is matched by type and supplies all three labels.
    /// </summary>
    [CascadingParameter] public required MapBannerContents Contents { get; set; }

    /// <summary>
    /// FederalCoverageCount, StatewideCoverageCount and FullCoverageCount are shown as given, with
    /// no checks on sign or range.
    /// </summary>
    [Parameter] public required int FederalCoverageCount { get; set; }

    [Parameter] public required int StatewideCoverageCount { get; set; }

    [Parameter] public required int FullCoverageCount { get; set; }
  }
}
