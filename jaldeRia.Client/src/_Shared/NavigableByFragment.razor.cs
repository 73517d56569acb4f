/*
 * Wraps child content under a fragment id. After the first render it scrolls to that id if the
 * current URI fragment names it. It then registers a JavaScript listener keyed by a per-instance
 * GUID, and disposal deregisters that listener.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace jaldeRia.Client.Components._Shared
{
    public partial class NavigableByFragment : BaseClasses.IVG_ComponentBase, IAsyncDisposable
    {
        private string _listenerId = Guid.NewGuid().ToString();
        [Parameter] public required RenderFragment ChildContent { get; set; }
        [Parameter] public required string FragmentId { get; set; }
        [Parameter] public string? Class { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender) {
                await ScrollIfMatch();
                await RegisterListener();
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        private async Task RegisterListener() { await JsRuntime.InvokeVoidAsync("registerNavigableByFragmentListener", FragmentId, _listenerId); }

        private async Task ScrollIfMatch()
        {
            var uri = new Uri(NavigationManager.Uri);
            // Fragment includes the leading '#', so a length over one means a non-empty fragment;
            // for "#faq", linkId[1..] yields "faq" to compare with FragmentId.
            if (uri.Fragment.Length > 1) {
                var linkId = uri.Fragment;
                if (linkId[1..] == FragmentId)
                    await JsRuntime.InvokeAsync<string>("scrollToTarget", FragmentId, 500);
            }
        }

        async ValueTask IAsyncDisposable.DisposeAsync()
        {
            ChildContent = null!;
            // Deregistration passes only _listenerId, the same GUID given at registration.
            await JsRuntime.InvokeVoidAsync("deregisterNavigableByFragmentListener", _listenerId);
        }
    }
}
