/*
 * Waits a set time after first render and then opens MyVoterGuideDialog, storing a flag afterwards
 * that keeps it from being shown again. OnInitializedAsync records whether local storage works.
 * The first OnAfterRenderAsync then loads the TimedPopupStatus saved under LocalStorageKey and
 * starts a one-shot timer only if shouldShowDialog holds. When the timer fires, TriggerFunction
 * checks the same condition again, shows the dialog, waits for it to close and saves
 * shouldNotShowAgain. The component renders no markup.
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

/// <summary>
/// Shows the teltanix dialog once after WaitTimeInSeconds, only while the voter has no address and
/// the stored status does not forbid it.
/// </summary>
public class TriggeredPopupMyVoterGuide : IVG_ComponentBase, IDisposable
{
    [Inject] ILocalStorageService localStorage { get; set; }

    [Inject] ILocalStorageCapabilitiesService localStorageCapabilitiesService { get; set; }

    [Parameter] public required int WaitTimeInSeconds { get; set; }

    public const string LocalStorageKey = "MyVoterGuidePopup";

    private TimedPopupStatus _popupStatus = new TimedPopupStatus();

    private Timer? _timer;

    /// <summary>
    /// Re-evaluated on every read, so the check when the timer fires sees any address or form
    /// editing that appeared during the wait.
    /// </summary>
    private bool shouldShowDialog =>
      isLocalStorageAvailable &&
     !AppState.Voter.HasAddress &&
     !_popupStatus.shouldNotShowAgain &&
     !AppState.IsEditingVoterGuideForm;

    private bool isLocalStorageAvailable = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        var localStorageCapabilities = await localStorageCapabilitiesService.GetLocalStorageCapabilities();
        isLocalStorageAvailable = localStorageCapabilities.IsAvailable;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // With storage unavailable nothing is read and _popupStatus keeps its fresh default; a
            // stored value of null also leaves it unchanged.
            var data = isLocalStorageAvailable ? await localStorage.GetItemAsync<TimedPopupStatus>(LocalStorageKey) : null;
            if (data != null) _popupStatus = data;
            if (shouldShowDialog)
            { // Initialize the timer
                // Interval is WaitTimeInSeconds times 1000, so 15 gives 15000 ms;
                // System.Timers.Timer rejects an interval of zero or less, so the wait must be at
                // least one second.
                _timer = new Timer
                {
                    Interval = WaitTimeInSeconds * 1000, // Multiply by 1000 because Interval is in milliseconds
                    AutoReset = false // Only elapse once
                };

                // Attach an event handler to execute a function when the timer elapses
                _timer.Elapsed += async (sender, e) => await TriggerFunction();

                // Start the timer
                _timer.Start();
            }
        }
    }

    private async Task TriggerFunction()
    {
        if (!shouldShowDialog) return;

        DialogOptions options = new DialogOptions
        {
            CloseButton = true,
            CloseOnEscapeKey = true,
            MaxWidth = MaxWidth.Medium,
            Position = DialogPosition.Center,
            FullWidth = true
        };

        var parameters = new DialogParameters<MyVoterGuideDialog>();
        // No title and no parameters are passed; awaiting Result waits until the dialog closes by
        // any means before the flag is written.
        var dialog = await DialogService.ShowAsync<MyVoterGuideDialog>(null, parameters, options);
        await dialog.Result;
        await UpdateToNotShowAgain();
    }

    async Task UpdateToNotShowAgain()
    {
        _popupStatus.shouldNotShowAgain = true;
        await localStorage.SetItemAsync(LocalStorageKey, _popupStatus);
    }

    /// <summary>
    /// Closing the timer stops a wait that has not yet elapsed.
    /// </summary>
    public void Dispose()
    {
        _timer?.Close();
        _timer?.Dispose();
    }
}
