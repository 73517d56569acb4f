/*
 * Renders the loaded map banner: a heading from the cascaded MapBannerContents, a select listing
 * every state in StateData.Data, the coverage legend, and the map. The three coverage counts and
 * OnStateChange come from the parent as parameters, while Contents and SelectedState come from
 * cascades. A pick in the select runs HandleStateSelection, which forwards the chosen state to
 * OnStateChange. The component keeps no selection of its own, so the select shows whatever the
 * parent passes back through the SelectedState cascade.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.MapBanner {
  public partial class MapBannerOkView : ComponentBase {
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
      // Title is read from Contents on every render, so the MapBannerContents cascade must be
      // present before this component renders or this line fails.
      __builder.OpenComponent<_Shared.PageHeadingBanner>(0);
      __builder.AddComponentParameter(1, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Contents.Title));
      __builder.AddComponentParameter(2, "ContainerMaxWidth", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.MaxWidth>(MudBlazor.MaxWidth.Medium));
      __builder.AddComponentParameter(3, "TitleTypography", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>((MudBlazor.Typo)4));
      __builder.CloseComponent();
      __builder.AddMarkupContent(4, "\r\n\r\n<br>\r\n\r\n");
      __builder.OpenComponent<MudStack>(5);
      __builder.AddComponentParameter(6, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.Justify>>(new System.Nullable<MudBlazor.Justify>(MudBlazor.Justify.Center)));
      __builder.AddAttribute(7, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
        __builder2.OpenComponent<MudContainer>(8);
        __builder2.AddComponentParameter(9, "MaxWidth", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.MaxWidth>(MudBlazor.MaxWidth.ExtraSmall));
        // afn is passed as a method group cast to RenderFragment, and it writes the select into
        // the container's builder.
        __builder2.AddAttribute(10, "ChildContent", (RenderFragment)afn);
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(26, "\r\n\r\n    ");
        __builder2.OpenComponent<MudContainer>(27);
        __builder2.AddComponentParameter(28, "MaxWidth", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.MaxWidth>(MudBlazor.MaxWidth.Large));
        __builder2.AddComponentParameter(29, "Class", (object)"my-4");
        __builder2.AddAttribute(30, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<MapLegend>(31);
          // The counts go to MapLegend unchanged, and MapLegend pairs them with labels and colors.
          __builder3.AddComponentParameter(32, "FederalCoverageCount", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(FederalCoverageCount));
          __builder3.AddComponentParameter(33, "StatewideCoverageCount", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(StatewideCoverageCount));
          __builder3.AddComponentParameter(34, "FullCoverageCount", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(FullCoverageCount));
          __builder3.CloseComponent();
        }));
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(35, "\r\n\r\n    ");
        // PRIVEMEX_Map gets no parameters here and reads state props and the selected state only
        // through cascades.
        __builder2.OpenComponent<PRIVEMEX_Map>(36);
        __builder2.CloseComponent();
      }));
      __builder.CloseComponent();
    }

    /// <summary>
    /// The state picker: a select showing the cascaded SelectedState, prompting with the
    /// banner's DropDownPrompt, and reporting a pick through HandleStateSelection. Its items come
    /// from RenderStateOptions.
    /// </summary>
    private void afn(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) {
      __builder3.OpenComponent<MudSelect<System.Nullable<UsState>>>(11);
      __builder3.AddComponentParameter(12, "Label", Contents.DropDownPrompt);
      __builder3.AddComponentParameter(13, "Variant", Variant.Outlined);
      __builder3.AddComponentParameter(14, "AnchorOrigin", Origin.BottomCenter);
      // Value is the cascaded SelectedState, which is null until a state has been chosen, and null
      // leaves the select showing only its label.
      __builder3.AddComponentParameter(15, "Value", SelectedState);
      // Creating the callback with this as receiver makes the renderer re-render this component
      // after the handler's task completes.
      __builder3.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<System.Nullable<UsState>>(this, HandleStateSelection));
      __builder3.AddComponentParameter(21, "ChildContent", (RenderFragment)RenderStateOptions);
      __builder3.CloseComponent();
    }

    /// <summary>
    /// Emits one MudSelectItem per entry of StateData.Data, in that collection's enumeration order,
    /// with the state as the value and its string as the visible text. The sequence numbers repeat
    /// on every pass of the loop, which the renderer handles for loops.
    /// </summary>
    private static void RenderStateOptions(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) {
      foreach (KeyValuePair<UsState, string> state in StateData.Data) {
        __builder4.OpenComponent<MudSelectItem<System.Nullable<UsState>>>(22);
        // Each value is wrapped as a non-null UsState?, so every pick the select reports carries a
        // state.
        __builder4.AddComponentParameter(23, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<UsState>>(new System.Nullable<UsState>(state.Key)));
        __builder4.AddAttribute(24, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
          __builder5.AddContent(25, state.Value);
        }));
        __builder4.CloseComponent();
      }
    }

    /// <summary>
    /// Called with the picked state, and its task is awaited through the EventCallback built in
    /// afn.
    /// </summary>
    [Parameter] public required Func<UsState, Task> OnStateChange { get; set; }
    [Parameter] public required int FederalCoverageCount { get; set; }
    [Parameter] public required int StatewideCoverageCount { get; set; }
    [Parameter] public required int FullCoverageCount { get; set; }

    /// <summary>
    /// This cascade has no name, so it binds to the nearest cascade of type MapBannerContents.
    /// </summary>
    [CascadingParameter] public required MapBannerContents Contents { get; set; }

    /// <summary>
    /// Must be cascaded under the name SelectedState; without that cascade it stays null and the
    /// select shows no value.
    /// </summary>
    [CascadingParameter(Name = "SelectedState")] public UsState? SelectedState { get; set; }
    /// <summary>
    /// Unwraps the picked UsState? with .Value. Items from RenderStateOptions never carry null, so
    /// every pick they produce has a value to unwrap.
    /// </summary>
    private Func<UsState?, Task> HandleStateSelection => (usState) => OnStateChange(usState.Value);
  }
}
