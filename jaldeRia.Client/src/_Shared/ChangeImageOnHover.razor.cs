/*
 * Shows a fluid MudImage that swaps between two sources while the pointer is over it, and passes
 * clicks on to the caller. The mouse handlers only flip _isHovering. Each callback is created with
 * this component as receiver, so the component re-renders after the handler runs and that render
 * picks the other source.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace jaldeRia.Client.Components._Shared;

public class ChangeImageOnHover : ComponentBase
{
    [Parameter] public required string DefaultImgSrc { get; set; }
    [Parameter] public required string HoverImgSrc { get; set; }
    [Parameter] public string Class { get; set; }
    [Parameter] public Action OnClick { get; set; }

    /// <summary>
    /// True from a mouseover until the next mouseleave, and selects HoverImgSrc instead of
    /// DefaultImgSrc.
    /// </summary>
    private bool _isHovering;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudImage>(0);
        __builder.AddAttribute(1, nameof(MudBlazor.MudImage.Src), Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_isHovering ? HoverImgSrc : DefaultImgSrc));
        __builder.AddAttribute(2, nameof(MudBlazor.MudImage.Class), Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Class));
        __builder.AddAttribute(3, nameof(MudBlazor.MudImage.Fluid), true);
        // OnClick is wrapped as an event callback on this component, so a click also triggers a
        // re-render.
        __builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
        __builder.AddAttribute(5, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(true)));
        __builder.AddAttribute(6, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(false)));
        __builder.CloseComponent();
    }

    private void SetHover(bool newValue)
    {
        _isHovering = newValue;
    }
}
