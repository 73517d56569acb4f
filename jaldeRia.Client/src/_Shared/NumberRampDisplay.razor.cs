/*
 * Counts a displayed number up to TargetNumber once the element scrolls into view. The first
 * render hands JavaScript a .NET object reference, and JavaScript calls StartCounter. A timer then
 * adds a fixed step every ChangeIntervalMs and re-renders until the target is reached. Disposal
 * stops the timer, disconnects the view watcher and releases the reference.
 */
using System.Timers;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Timer = System.Timers.Timer;

namespace jaldeRia.Client.Components._Shared
{
    public partial class NumberRampDisplay : ComponentBase, IDisposable
    {
        [Parameter] public int TargetNumber { get; set; }
        [Parameter] public int ChangeIntervalMs { get; set; } = 30;
        [Parameter] public int TimeToFinishMs { get; set; } = 3000;
        [Inject] private IJSRuntime JSRuntime { get; set; } = null!;
        [Parameter] public Func<int, string>? Formatter { get; set; }

        private string elemId = Guid.NewGuid().ToString();
        private int _displayNum;
        private Timer? _timer;
        /// <summary>
        /// Step size spreads the ramp over TimeToFinishMs: target 1000 with 3000/30 = 100 ticks
        /// gives 10 per tick, while target 50 gives 50/100 = 0, raised to 1, so it takes 50 ticks.
        /// </summary>
        private int _increment => Math.Max(1, TargetNumber / (TimeToFinishMs / ChangeIntervalMs));
        private DotNetObjectReference<NumberRampDisplay>? objectRef;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender) {
                objectRef = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("executeWhenInView", elemId, objectRef);
            }
        }

        [JSInvokable]
        public void StartCounter()
        {
            _timer = new Timer(ChangeIntervalMs);
            _timer.Elapsed += new ElapsedEventHandler(IncrementCounter);
            _timer.Enabled = true;
        }

        private void IncrementCounter(object? sender, ElapsedEventArgs e)
        {
            if (_displayNum >= TargetNumber) {
                // timer is done
                _timer?.Stop();
                return;
            }

            _displayNum += _increment;
            // Clamps the last step so the display stops exactly at TargetNumber.
            if (_displayNum > TargetNumber)
                _displayNum = TargetNumber;
            StateHasChanged();
        }

        public void Dispose()
        {
            if (_timer is null) return;
            _timer.Elapsed -= new ElapsedEventHandler(IncrementCounter);
            _timer?.Dispose();
            JSRuntime.InvokeVoidAsync("disconnectExecuteWhenInView", elemId);
            objectRef?.Dispose();
        }
    }
}
