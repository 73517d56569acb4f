/*
 * Chooses which triggered popup to mount, if any, and passes it its wait time. The voter guide
 * popup wins while its wait time is set, its saved status is not marked and the voter has no
 * address. Otherwise the signup popup is mounted when its wait time is set. After the first render
 * this component reads the voter guide status from local storage and re-renders once a stored
 * status is found.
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

namespace jaldeRia.Client.Components._Shared.TimedPopup;

/// <summary>
/// Picks at most one popup per page: the teltanix when enabled and still wanted, otherwise the
/// signup. A wait time of -1 disables that popup.
/// </summary>
public class TriggeredPopups : IVG_ComponentBase
{
    [Inject] ILocalStorageService localStorage { get; set; }

    [Inject] ILocalStorageCapabilitiesService localStorageCapabilitiesService { get; set; }

    [Parameter] public int VoterGuideWaitTime { get; set; } = -1;

    [Parameter] public int SignupWaitTime { get; set; } = -1;

    [Parameter] public string? SignupScrollTargetId { get; set; }

    /// <summary>
    /// Read under the literal "MyVoterGuidePopup", which must stay equal to
    /// TriggeredPopupMyVoterGuide.LocalStorageKey.
    /// </summary>
    private TimedPopupStatus _myVoterGuidePopupStatus = new TimedPopupStatus();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The status starts empty, so the first render may choose the teltanix and switch to
        // signup once stored data arrives.
        if (VoterGuideWaitTime != -1 && !_myVoterGuidePopupStatus.shouldNotShowAgain && !AppState.Voter.HasAddress)
        {
            builder.OpenComponent<TriggeredPopupMyVoterGuide>(0);
            builder.AddComponentParameter(1, "WaitTimeInSeconds", VoterGuideWaitTime);
            builder.CloseComponent();
        }
        else if (SignupWaitTime != -1)
        {
            // The branches use different component types and sequence numbers, so switching
            // removes the mounted popup, which runs its Dispose and stops its timer, and creates
            // the other one fresh. For example, with a voter guide wait of 20, a signup wait of 10
            // and a stored flag set, the voter guide popup mounts first, then the signup popup
            // replaces it and starts its own 10 second wait.
            builder.OpenComponent<TriggeredPopupSignup>(2);
            builder.AddComponentParameter(3, "WaitTimeInSeconds", SignupWaitTime);
            builder.AddComponentParameter(4, "ScrollTargetId", SignupScrollTargetId);
            builder.CloseComponent();
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            var localStorageCapabilities = await localStorageCapabilitiesService.GetLocalStorageCapabilities();
            // Without local storage the status stays at its empty default, so the choice made on
            // the first render stands.
            if (!localStorageCapabilities.IsAvailable) return;
            var data = await localStorage.GetItemAsync<TimedPopupStatus>("MyVoterGuidePopup");
            if (data != null)
            {
                _myVoterGuidePopupStatus = data;
                StateHasChanged();
            }
        }
    }
}
