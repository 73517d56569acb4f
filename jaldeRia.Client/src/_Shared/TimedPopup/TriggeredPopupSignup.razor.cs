/*
 * Opens SignupDialog once, from whichever comes first: a one-shot timer or a call from JavaScript
 * into MetOrBelow or OnMouseOut. The first render waits for OnInitializedAsync to finish and loads
 * the status saved under "SignUpPopup". Only if shouldShowDialog holds does it then create a
 * DotNetObjectReference and a new GUID, register them with registerOnTabClose, start the timer,
 * and also register with detectWhenElementPastBottomOfViewport when ScrollTargetId is set.
 * TriggerFunction rechecks the condition, marks _triggered, shows the dialog and on close calls
 * UpdateToNotShowAgain, which drops the tab-close registration and saves the flag. Dispose tears
 * down the timer and the JavaScript registrations.
 */
using Blazored.LocalStorage;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.BrowserInfo.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using MudBlazor;
using MudBlazor.Utilities;
using System.Net.Http.Json;
using System.Timers;
using Timer = System.Timers.Timer;

namespace jaldeRia.Client.Components._Shared.TimedPopup;

public class TriggeredPopupSignup : IVG_ComponentBase, IDisposable
{
    [Inject] ILocalStorageService localStorage { get; set; }

    [Inject] ILocalStorageCapabilitiesService localStorageCapabilitiesService { get; set; }

    [Parameter] public required int WaitTimeInSeconds { get; set; }

    [Parameter] public string? ScrollTargetId { get; set; }

    const string _localStorageKey = "SignUpPopup";

    private TimedPopupStatus _popupStatus = new TimedPopupStatus();

    private Timer? _timer;

    private DotNetObjectReference<TriggeredPopupSignup> thisRef;

    /// <summary>
    /// Identifies this instance's registrations on the JavaScript side; it stays null unless
    /// registration happened, and Dispose relies on that.
    /// </summary>
    private string? _guidId;

    /// <summary>
    /// Set before the dialog opens, so a second trigger from the timer or from JavaScript finds
    /// shouldShowDialog false and returns.
    /// </summary>
    private bool _triggered = false;

    /// <summary>
    /// A subscriber key of zero or below counts as not yet subscribed; the dialog is also held back
    /// while the signup form is being edited, a share is in progress or the page is printing.
    /// </summary>
    private bool shouldShowDialog => 
        isLocalStorageAvailable 
        && AppState.Subscriber.EmailListSubscriberK <= 0 
        && !_popupStatus.shouldNotShowAgain
        && !_triggered
        && AppState is { IsEditingSignupForm: false, IsWorkingOnShare: false, IsPrinting: false };

    private bool isLocalStorageAvailable = false;

    /// <summary>
    /// Completed at the end of OnInitializedAsync. The first OnAfterRenderAsync can run while
    /// OnInitializedAsync is still awaiting the capability check, so it waits on this before
    /// reading isLocalStorageAvailable.
    /// </summary>
    private readonly TaskCompletionSource _initializationDone = new TaskCompletionSource();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        var localStorageCapabilities = await localStorageCapabilitiesService.GetLocalStorageCapabilities();
        isLocalStorageAvailable = localStorageCapabilities.IsAvailable;
        _initializationDone.TrySetResult();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await _initializationDone.Task;
            var data = isLocalStorageAvailable ? await localStorage.GetItemAsync<TimedPopupStatus>(_localStorageKey) : null;
            if (data != null) _popupStatus = data;
            if (shouldShowDialog)
            {
                thisRef = DotNetObjectReference.Create(this);
                _guidId = Guid.NewGuid().ToString();
                await JsRuntime.InvokeAsync<string>("registerOnTabClose", thisRef, _guidId);
                // Initialize the timer
                _timer = new Timer
                {
                    Interval = WaitTimeInSeconds * 1000, // Multiply by 1000 because Interval is in milliseconds
                    AutoReset = false // Only elapse once
                };

                // Attach an event handler to execute a function when the timer elapses
                _timer.Elapsed += async (sender, e) => await TriggerFunction();

                // Start the timer
                _timer.Start();
                if (ScrollTargetId != null)
                    await JsRuntime.InvokeAsync<string>("detectWhenElementPastBottomOfViewport", ScrollTargetId, thisRef, _guidId);
            }
        }
    }

    private async Task TriggerFunction()
    {
        if (!shouldShowDialog) return;
        _triggered = true;
        StateHasChanged();
        DialogOptions options = new DialogOptions
        {
            CloseButton = true,
            CloseOnEscapeKey = true,
            MaxWidth = MaxWidth.Small,
            Position = DialogPosition.Center,
        };

        // UpdateToNotShowAgain is also passed as OnSubmitSuccess, so a successful signup stores
        // the flag before the dialog closes; after the close it runs again, setting the same flag
        // and saving the same status.
        var parameters = new DialogParameters<SignupDialog> { { x => x.OnSubmitSuccess, UpdateToNotShowAgain } };
        var dialog = await DialogService.ShowAsync<SignupDialog>(null, parameters, options);
        await dialog.Result;
        await UpdateToNotShowAgain();
    }

    async Task UpdateToNotShowAgain()
    {
        _popupStatus.shouldNotShowAgain = true;
        await JsRuntime.InvokeVoidAsync("deregisterOnTabClose", _guidId);
        if (isLocalStorageAvailable)
            await localStorage.SetItemAsync(_localStorageKey, _popupStatus);
    }

    public void Dispose()
    {
        _timer?.Close();
        _timer?.Dispose();
        // A null _guidId means no JavaScript registration or object reference was created, so only
        // the timer needed cleaning up.
        if (_guidId == null) return;
        JsRuntime.InvokeVoidAsync("removeDetectWhenElementPastBottomOfViewport", _guidId);
        JsRuntime.InvokeVoidAsync("deregisterOnTabClose", _guidId);
        // Releasing the reference stops JavaScript from calling back into this disposed instance.
        thisRef?.Dispose();
    }

    [JSInvokable]
    public void IsAbove()
    {
    }

    /// <summary>
    /// Callable from JavaScript through thisRef; it goes into the same TriggerFunction as the
    /// timer, so every guard in shouldShowDialog still applies.
    /// </summary>
    [JSInvokable]
    public void MetOrBelow()
    {
        TriggerFunction();
    }

    [JSInvokable]
    public async Task OnMouseOut()
    {
        TriggerFunction();
    }
}
