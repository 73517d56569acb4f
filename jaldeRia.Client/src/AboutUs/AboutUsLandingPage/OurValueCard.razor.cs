/*
 * Renders a fixed 289×420 image card that shows a value's title, a shortened version of its
 * content, and a read-more button. Clicking either the image background or the button runs
 * OnClick, which opens OurValuesDialog with the same Props instance, so the dialog gets the full,
 * unshortened content. Props comes from the parent, the button label comes from the cascaded page
 * contents, and DialogService is inherited from IVG_ComponentBase.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.Extensions;
using IVG.Libs;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using IVG.Data;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;
public class OurValueCard : IVG_ComponentBase
{

  protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
    __builder.OpenElement(0, "div");
    __builder.AddAttribute(1, "class", "rounded-lg hover-zoom text-shadow");
    // These inline dimensions repeat the Width and Height given to ImageBackground below; change
    // both together.
    __builder.AddAttribute(2, "style", "height: 420px; width: 289px;");
    __builder.OpenComponent<jaldeRia.Client.Components._Shared.ImageBackground>(3);
    __builder.AddComponentParameter(4, "Class", (object)"rounded-lg");
    __builder.AddComponentParameter(5, "Width", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(new System.Nullable<int>(289)));
    __builder.AddComponentParameter(6, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(new System.Nullable<int>(420)));
    // ImageBackground receives OnClick as a plain Action. The button below wraps it in an
    // EventCallback created with this as receiver, which makes Blazor re-render this component
    // after the handler runs.
    __builder.AddComponentParameter(7, "OnClick", (object)new System.Action(OnClick));
    // ImageSrc is not required, so when the IsNullOrEmpty check is true a fixed fallback image
    // path is used.
    __builder.AddComponentParameter(8, "ImgSrc", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(IVG.Data.Libs.Extensions.StringExtensions.IsNullOrEmpty(Props.ImageSrc) ? "/images/cross.png" : Props.ImageSrc));
    __builder.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
      __builder2.OpenComponent<MudBlazor.MudStack>(10);
      __builder2.AddComponentParameter(11, "Class", (object)"pa-5");
      __builder2.AddComponentParameter(12, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.AlignItems>>(new System.Nullable<MudBlazor.AlignItems>(MudBlazor.AlignItems.Center)));
      __builder2.AddComponentParameter(13, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.Justify>>(new System.Nullable<MudBlazor.Justify>(MudBlazor.Justify.SpaceBetween)));
      // The 135px top margin pushes the text stack into the lower part of the 420px card, and
      // SpaceBetween spreads the title and the lower stack over 70% of the height.
      __builder2.AddComponentParameter(14, "Style", (object)"height: 70%;margin-top: 135px;");
      __builder2.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
        __builder3.OpenComponent<MudBlazor.MudText>(16);
        __builder3.AddComponentParameter(17, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.h4));
        __builder3.AddComponentParameter(18, "Class", (object)"color-white");
        __builder3.AddComponentParameter(19, "Align", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Align>(MudBlazor.Align.Center));
        __builder3.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
          __builder4.OpenElement(21, "strong");
          __builder4.AddContent(22, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(Props.Title));
          __builder4.CloseElement();
        }));
        __builder3.CloseComponent();
        __builder3.AddMarkupContent(23, "\r\n\r\n            ");
        __builder3.OpenComponent<MudBlazor.MudStack>(24);
        __builder3.AddComponentParameter(25, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<MudBlazor.Justify>>(new System.Nullable<MudBlazor.Justify>(MudBlazor.Justify.Center)));
        __builder3.AddAttribute(26, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
          __builder4.OpenComponent<MudBlazor.MudText>(27);
          __builder4.AddComponentParameter(28, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.subtitle2));
          __builder4.AddComponentParameter(29, "Class", (object)"color-white");
          __builder4.AddComponentParameter(30, "Align", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Align>(MudBlazor.Align.Center));
          __builder4.AddAttribute(31, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
            // The card shows Content cut by the space-safe abbreviation helper with a limit of 80;
            // the full text reaches the dialog through Props.
            __builder5.AddContent(32, IVG.Libs.FormatUtil.AbbreviateStringSpaceSafe(Props.Content, 80));
          }));
          __builder4.CloseComponent();
          __builder4.AddMarkupContent(33, "\r\n                ");
          __builder4.OpenComponent<MudBlazor.MudButton>(34);
          // EndIcon takes raw SVG path markup, drawn after the button label.
          __builder4.AddComponentParameter(35, "EndIcon", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M12 4l-1.41 1.41L16.17 11H4v2h12.17l-5.58 5.59L12 20l8-8-8-8z\"/>"));
          __builder4.AddComponentParameter(36, "Class", (object)"color-white mt-3");
          __builder4.AddComponentParameter(37, "OnClick", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClick)));
          __builder4.AddAttribute(38, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
            // The label dereferences the cascaded contents directly, so an ancestor must cascade
            // AboutUsPageContents before this renders.
            __builder5.AddContent(39, _aboutUsPageContents.ReadMore);
          }));
          __builder4.CloseComponent();
        }));
        __builder3.CloseComponent();
      }));
      __builder2.CloseComponent();
    }));
    __builder.CloseComponent();
    __builder.CloseElement();
  }
  [CascadingParameter]
  public AboutUsPageContents _aboutUsPageContents { get; set; }

  /// <summary>
  /// The parent must set Props; both the render and OnClick read it.
  /// </summary>
  [Parameter]
  public required ItemProps Props { get; set; }

  /// <summary>
  /// All members are init-only, so an instance cannot change after construction, and the same
  /// object can be handed to the dialog unchanged.
  /// </summary>
  public class ItemProps
  {
    public required string Title { get; init; }
    public required string Content { get; init; }
    public string ImageSrc { get; init; }
  }

  /// <summary>
  /// The parameter is keyed by the expression x =&gt; x.ValueCardProps, so renaming that dialog
  /// property breaks compilation instead of silently losing the value.
  /// </summary>
  void OnClick() {

    var dialogParameters = new DialogParameters<OurValuesDialog>() { { x => x.ValueCardProps, Props } };

    // Users can close the dialog with the close button or the Escape key, and its width is capped
    // at MaxWidth.Large.
    var dialogOptions = new DialogOptions() { CloseButton = true, CloseOnEscapeKey = true, MaxWidth = MaxWidth.Large };

    // The title argument is an empty string, and the returned dialog reference is discarded, so
    // the card does not react to how the dialog closes.
    DialogService.Show<OurValuesDialog>("", dialogParameters, dialogOptions);
  }
}
