/*
 * A placeholder with the same outer flex row as MapLegendItem: a 36px square where the count goes
 * and two text bars where the caption goes. MapBannerLoadingView places three of these in its
 * legend grid.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.MapBanner {
  public class MapLegendItemSkeleton : ComponentBase {
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
      __builder.OpenElement(0, "div");
      __builder.AddAttribute(1, "class", "d-flex align-center justify-center");
      // The Rectangle type gives a solid square for the count, unlike the two text-line skeletons
      // below, which use the default type.
      __builder.OpenComponent<MudSkeleton>(2);
      __builder.AddComponentParameter(3, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
      __builder.AddComponentParameter(4, "Width", (object)"36px");
      __builder.AddComponentParameter(5, "Height", (object)"36px");
      __builder.CloseComponent();
      __builder.AddMarkupContent(6, "\r\n\r\n    ");
      __builder.OpenElement(7, "div");
      __builder.AddAttribute(8, "class", "ml-4");
      // Two bars of 190 and 140 px mimic a caption that wraps onto a shorter second line.
      __builder.OpenComponent<MudSkeleton>(9);
      __builder.AddComponentParameter(10, "Width", (object)"190px");
      __builder.AddComponentParameter(11, "Height", (object)"16px");
      __builder.CloseComponent();
      __builder.AddMarkupContent(12, "\r\n        ");
      __builder.OpenComponent<MudSkeleton>(13);
      __builder.AddComponentParameter(14, "Width", (object)"140px");
      __builder.AddComponentParameter(15, "Height", (object)"16px");
      __builder.CloseComponent();
      __builder.CloseElement();
      __builder.CloseElement();
    }
  }
}
