/*
 * Draws one legend entry: a bold count colored by a CSS class, followed by a fixed-width caption,
 * both centered in a flex row. MapLegend supplies all three parameters for each entry.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.MapBanner {
  public class MapLegendItem : ComponentBase {
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
      __builder.OpenElement(0, "div");
      __builder.AddAttribute(1, "class", "d-flex align-center justify-center");
      __builder.OpenComponent<MudText>(2);
      __builder.AddComponentParameter(3, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>((MudBlazor.Typo)2));
      // ColorClass is appended after d-flex. With the default this gives "d-flex
      // state-light-color", and for MapLegend's first cell it gives "d-flex legend-light-color".
      __builder.AddComponentParameter(4, "Class", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("d-flex " + ColorClass));
      __builder.AddAttribute(5, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
        __builder2.OpenElement(6, "strong");
        __builder2.AddAttribute(7, "class", "my-auto");
        // Stat is an int, so it prints as a plain number with no grouping or other formatting.
        __builder2.AddContent(8, (object)Stat);
        __builder2.CloseElement();
      }));
      __builder.CloseComponent();
      __builder.AddMarkupContent(9, "\r\n    ");
      __builder.OpenComponent<MudText>(10);
      __builder.AddComponentParameter(11, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>((MudBlazor.Typo)8));
      __builder.AddComponentParameter(12, "Class", (object)"ml-4 line-height-sm");
      // The fixed 260px width makes every caption the same width, so the three grid cells line up
      // whatever the label length.
      __builder.AddComponentParameter(13, "Style", (object)"width: 260px;");
      __builder.AddAttribute(14, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
        __builder2.AddContent(15, Label);
      }));
      __builder.CloseComponent();
      __builder.CloseElement();
    }
    [Parameter] public required int Stat { get; set; }

    [Parameter] public required string Label { get; set; }

    /// <summary>
    /// Defaults to StateProps' light state class rather than a LegendColor value. MapLegend passes
    /// a LegendColor string for each of its three items.
    /// </summary>
    [Parameter] public required string ColorClass { get; set; } = States.StateProps.StateColorOption.StateLight;

    /// <summary>
    /// Holds the same class names that MapLegend passes as literals.
    /// </summary>
    public static class LegendColor {
      public const string Light  = "legend-light-color";
      public const string Medium = "legend-medium-color";
      public const string Dark   = "legend-dark-color";
    }
  }
}
