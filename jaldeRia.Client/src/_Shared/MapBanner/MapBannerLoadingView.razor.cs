/*
 * Shows a placeholder layout while the map banner's real data is unavailable. Grey skeleton bars
 * stand in for the heading and the picker, and three legend skeletons stand in for the legend,
 * while the real PRIVEMEX_Map is drawn underneath with default state props. Screen width picks
 * between two heading layouts through a pair of inverted MudHidden blocks, so only one set of bars
 * shows at a time. The map gets its data only from the AllStateProps cascade, which is filled from
 * PRIVEMEX_Map.DefaultStatePropsMap. No SelectedState cascade is supplied here.
 */
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.MapBanner {
  /// <summary>
  /// Has no parameters and no state, so every render produces the same tree and it can be shown at
  /// any moment without setup.
  /// </summary>
  public class MapBannerLoadingView : ComponentBase {
    /// <summary>
    /// The integer in each Open/Add call is a sequence number the renderer uses to diff one render
    /// against the next. Keep each one unique within this method and unchanged across renders, and
    /// give new nodes new numbers rather than renumbering existing ones.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
      // The outer column centers every child horizontally and vertically with spacing 5 between
      // them, and pb-10 adds padding below the map.
      __builder.OpenComponent<MudStack>(0);
      __builder.AddComponentParameter(1, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.Justify>>(new System.Nullable<MudBlazor.Justify>(MudBlazor.Justify.Center)));
      __builder.AddComponentParameter(2, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.AlignItems>>(new System.Nullable<MudBlazor.AlignItems>(MudBlazor.AlignItems.Center)));
      __builder.AddComponentParameter(3, "Spacing", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(5));
      __builder.AddComponentParameter(4, "Class", (object)"pb-10");
      __builder.AddAttribute(5, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
        // With Invert set, MudHidden shows its content only at the given breakpoint instead of
        // hiding it there, so these three shorter bars appear on small and extra-small screens.
        __builder2.OpenComponent<MudHidden>(6);
        __builder2.AddComponentParameter(7, "Breakpoint", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(MudBlazor.Breakpoint.SmAndDown));
        __builder2.AddComponentParameter(8, "Invert", (object)true);
        __builder2.AddAttribute(9, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MudStack>(10);
          __builder3.AddComponentParameter(11, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.AlignItems>>(new System.Nullable<MudBlazor.AlignItems>(MudBlazor.AlignItems.Center)));
          __builder3.AddComponentParameter(12, "Spacing", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(2));
          __builder3.AddAttribute(13, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
            // Three 35px-high rectangles of 300, 330 and 250 px stand in for wrapped heading
            // lines, and the differing widths give a ragged-text look.
            __builder4.OpenComponent<MudSkeleton>(14);
            __builder4.AddComponentParameter(15, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
            __builder4.AddComponentParameter(16, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("35px"));
            __builder4.AddComponentParameter(17, "Width", (object)"300px");
            __builder4.AddComponentParameter(18, "Class", (object)"rounded");
            __builder4.CloseComponent();
            __builder4.AddMarkupContent(19, "\r\n            ");
            __builder4.OpenComponent<MudSkeleton>(20);
            __builder4.AddComponentParameter(21, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
            __builder4.AddComponentParameter(22, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("35px"));
            __builder4.AddComponentParameter(23, "Width", (object)"330px");
            __builder4.AddComponentParameter(24, "Class", (object)"rounded");
            __builder4.CloseComponent();
            __builder4.AddMarkupContent(25, "\r\n            ");
            __builder4.OpenComponent<MudSkeleton>(26);
            __builder4.AddComponentParameter(27, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
            __builder4.AddComponentParameter(28, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("35px"));
            __builder4.AddComponentParameter(29, "Width", (object)"250px");
            __builder4.AddComponentParameter(30, "Class", (object)"rounded");
            __builder4.CloseComponent();
          }));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(31, "\r\n\r\n    ");
        // This is the medium-and-up counterpart. Since SmAndDown and MdAndUp together cover every
        // breakpoint, exactly one of the two blocks is visible at any width.
        __builder2.OpenComponent<MudHidden>(32);
        __builder2.AddComponentParameter(33, "Breakpoint", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Breakpoint>(MudBlazor.Breakpoint.MdAndUp));
        __builder2.AddComponentParameter(34, "Invert", (object)true);
        __builder2.AddAttribute(35, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MudStack>(36);
          __builder3.AddComponentParameter(37, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.AlignItems>>(new System.Nullable<MudBlazor.AlignItems>(MudBlazor.AlignItems.Center)));
          __builder3.AddComponentParameter(38, "Spacing", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(2));
          __builder3.AddAttribute(39, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
            // Two wider bars of 700 and 575 px stand in for the heading when it fits on fewer
            // lines.
            __builder4.OpenComponent<MudSkeleton>(40);
            __builder4.AddComponentParameter(41, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
            __builder4.AddComponentParameter(42, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("35px"));
            __builder4.AddComponentParameter(43, "Width", (object)"700px");
            __builder4.AddComponentParameter(44, "Class", (object)"rounded");
            __builder4.CloseComponent();
            __builder4.AddMarkupContent(45, "\r\n            ");
            __builder4.OpenComponent<MudSkeleton>(46);
            __builder4.AddComponentParameter(47, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
            __builder4.AddComponentParameter(48, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("35px"));
            __builder4.AddComponentParameter(49, "Width", (object)"575px");
            __builder4.AddComponentParameter(50, "Class", (object)"rounded");
            __builder4.CloseComponent();
          }));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(51, "\r\n\r\n    ");
        // A taller 260 by 50 px rounded block, pushed down by mt-4, stands in for the state select
        // that MapBannerOkView shows.
        __builder2.OpenComponent<MudSkeleton>(52);
        __builder2.AddComponentParameter(53, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
        __builder2.AddComponentParameter(54, "Width", (object)"260px");
        __builder2.AddComponentParameter(55, "Height", (object)"50px");
        __builder2.AddComponentParameter(56, "Class", (object)"rounded-xl mt-4");
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(57, "\r\n\r\n    ");
        // Three MapLegendItemSkeleton cells in a centered grid mirror the three MapLegendItem
        // cells that MapLegend lays out, so the page keeps roughly the same shape when the real
        // legend appears.
        __builder2.OpenComponent<MudGrid>(58);
        __builder2.AddComponentParameter(59, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Justify>(MudBlazor.Justify.Center));
        __builder2.AddAttribute(60, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MudItem>(61);
          __builder3.AddAttribute(62, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
            __builder4.OpenComponent<MapLegendItemSkeleton>(63);
            __builder4.CloseComponent();
          }));
          __builder3.CloseComponent();
          __builder3.AddMarkupContent(64, "\r\n        ");
          __builder3.OpenComponent<MudItem>(65);
          __builder3.AddAttribute(66, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
            __builder4.OpenComponent<MapLegendItemSkeleton>(67);
            __builder4.CloseComponent();
          }));
          __builder3.CloseComponent();
          __builder3.AddMarkupContent(68, "\r\n        ");
          __builder3.OpenComponent<MudItem>(69);
          __builder3.AddAttribute(70, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
            __builder4.OpenComponent<MapLegendItemSkeleton>(71);
            __builder4.CloseComponent();
          }));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(72, "\r\n\r\n    ");
        // The map here is real, not a skeleton, and this cascade gives it state props without any
        // loaded data. The Name must match the one StatePathBase uses for its AllStateProps
        // parameter, because a named cascade is matched by name.
        __builder2.OpenComponent<CascadingValue<System.Collections.Generic.Dictionary<UsState, StateProps>>>(73);
        // DefaultStatePropsMap is read on each render. StatePathBase copies a state's entry once
        // in OnInitialized and throws if its state has no key in this map.
        __builder2.AddComponentParameter(74, "Value", (object)PRIVEMEX_Map.DefaultStatePropsMap);
        __builder2.AddComponentParameter(75, "Name", (object)"AllStateProps");
        __builder2.AddComponentParameter(76, "ChildContent", (object)(RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<PRIVEMEX_Map>(77);
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
      }));
      __builder.CloseComponent();
    }
  }
}
