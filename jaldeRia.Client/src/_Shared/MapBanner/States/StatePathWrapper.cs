/*
 * Wraps a state's content in a clickable svg element when OnClick is set, and otherwise in a link
 * to Href that opens in the parent frame.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MapBanner.States {
  public class StatePathWrapper : ComponentBase {
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
      // OnClick wins when both OnClick and Href are set, and Href is then ignored.
      if (OnClick != null) {
        __builder.OpenElement(0, "svg");
        // The cast lets AddAttribute treat the delegate as the handler for click events.
        __builder.AddAttribute(1, "onclick", (MulticastDelegate)OnClick);
        __builder.AddContent(2, ChildContent);
        __builder.CloseElement();
      }
      else {
        __builder.OpenElement(3, "a");
        __builder.AddAttribute(4, "href", Href);
        __builder.AddAttribute(5, "rel", "noopener noreferrer");
        __builder.AddAttribute(6, "target", "_parent");
        __builder.AddContent(7, ChildContent);
        __builder.CloseElement();
      }
    }
    [Parameter] public required RenderFragment ChildContent { get; set; }
    [Parameter] public Func<Task> OnClick { get; set; }
    [Parameter] public string Href { get; set; }
  }
}
