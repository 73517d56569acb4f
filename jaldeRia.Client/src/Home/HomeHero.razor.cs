/*
 * Hero section of the home page whose layout reacts to two flags set by script callbacks. After
 * the first render it passes the video and content element references, plus a .NET reference to
 * itself, to two JavaScript functions. The JSInvokable methods set the flags and re-render, and
 * disposal unregisters both detectors and releases the reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.MyVoterGuide;

namespace jaldeRia.Client.Components.Home
{
    public partial class HomeHero : IVG_ComponentBase, IDisposable
    {
        [CascadingParameter]
		public required HomePageContents HomePageContents { get; set; }

        /// <summary>
        /// Nullable so disposal can clear them; they are handed to script only after the first
        /// render.
        /// </summary>
        private ElementReference? _videoReference;
        private ElementReference? _heroContentReference;
        private DotNetObjectReference<HomeHero>? thisRef = null;

        /// <summary>
        /// Both flags start true, so the layout assumes room until script reports otherwise.
        /// </summary>
        private bool _contentHasRoom = true;
        private bool _scrollDownButtonHasRoom = true;
        /// <summary>
        /// Per-instance key passed both to the viewport detector and to its removal call, so the
        /// two calls name the same registration.
        /// </summary>
        private string _guidId = Guid.NewGuid().ToString();

        private async Task OnScrollDownClick()
        {
            // The returned string is ignored.
            await JsRuntime.InvokeAsync<string>("scrollToTarget", "hero-scroll-target-fragment");
        }


        [JSInvokable]
        public void OnHasMoreRoom()
        {
            // Script callbacks are not Blazor event handlers, so StateHasChanged is needed to
            // re-render; the other three callbacks follow the same pattern.
            _contentHasRoom = true;
            StateHasChanged();
        }

        [JSInvokable]
        public void OnNoMoreRoom()
        {
            _contentHasRoom = false;
            StateHasChanged();
        }

        [JSInvokable]
        public void IsAbove()
        {
            _scrollDownButtonHasRoom = true;
            StateHasChanged();
        }

        [JSInvokable]
        public void MetOrBelow()
        {
            _scrollDownButtonHasRoom = false;
            StateHasChanged();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Both detectors are registered once, on the first render only.
            if (firstRender)
            {
                // We should only dispose this when the element leaves the DOM. Don't redo this, or we'll end up with hundreds of objects.
                thisRef = DotNetObjectReference.Create(this);

                await JsRuntime.InvokeAsync<string>("detectWhenOverlayHasRoom",
                    _videoReference,
                    _heroContentReference,
                    thisRef);

				await JsRuntime.InvokeAsync<string>("detectWhenElementPastBottomOfViewport",
                    _videoReference,
                    thisRef,
                    _guidId);
			}
        }

        void IDisposable.Dispose()
        {
            // These calls are not awaited.
            JsRuntime.InvokeVoidAsync("removeDetectWhenOverlayHasRoom");
			JsRuntime.InvokeVoidAsync("removeDetectWhenElementPastBottomOfViewport", _guidId);

			thisRef?.Dispose();
            _videoReference = null;
            _heroContentReference = null;
        }
    }
}
