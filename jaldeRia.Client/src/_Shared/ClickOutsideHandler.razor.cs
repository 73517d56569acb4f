/*
 * Reports clicks outside a region of the page to a .NET callback through JavaScript interop. The
 * content is either wrapped in a div whose reference is passed to the script, or, when
 * TargetElementClass is set, rendered bare and located by that class. After the first render a
 * listener is registered under a per-instance id. The script calls OnClickOutside, and
 * DisposeAsync removes the listener by the same id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace jaldeRia.Client.Components._Shared;

public class ClickOutsideHandler : ComponentBase, IAsyncDisposable
{
    [Inject] private IJSRuntime JSRuntime { get; set; }

    [Parameter] public required RenderFragment ChildContent { get; set; }
    [Parameter] public required Action OnClickOut { get; set; }
    [Parameter] public Action OnFirstRender { get; set; }
    [Parameter] public string TargetElementClass { get; set; }

    /// <summary>
    /// A fresh id for each instance lets several handlers register and deregister independently.
    /// </summary>
    private string _listenerId = Guid.NewGuid().ToString();
    private ElementReference? element;
    private DotNetObjectReference<ClickOutsideHandler>? objRef;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (TargetElementClass == null)
        {
            __builder.OpenElement(0, "div");
            // The reference is filled only after rendering, which is why it is read in
            // OnAfterRenderAsync.
            __builder.AddElementReferenceCapture(1, __value => this.element = __value);
            __builder.AddContent(2, this.ChildContent);
            __builder.CloseElement();
        }
        else
        {
            __builder.AddContent(3, this.ChildContent);
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Registration happens once, and later renders keep the existing listener.
        if (firstRender)
        {
            objRef = DotNetObjectReference.Create(this);
            if (TargetElementClass == null)
            {
                await JSRuntime.InvokeVoidAsync("initClickOutsideHandler", element, objRef, _listenerId);
            }
            else
            {
                await JSRuntime.InvokeVoidAsync("initClickOutsideHandlerByClassQuery", TargetElementClass, objRef, _listenerId);
            }

            // Runs only after the listener has been registered.
            OnFirstRender?.Invoke();
        }
    }

    [JSInvokable]
    public void OnClickOutside()
    {
        OnClickOut();
    }

    public async ValueTask DisposeAsync()
    {
        await JSRuntime.InvokeVoidAsync("deregisterClickOutsideHandler", _listenerId);
        element = null;
        objRef?.Dispose();
    }
}
