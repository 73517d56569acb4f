/*
 * Lets the user type a voting address, check it and open the voter guide for it. While the user
 * types, OnAddressLookup asks the API for address suggestions, sending the IP-geocoded latitude
 * and longitude when AppState has them. The button handler then checks the typed text against the
 * normalized-address endpoint before it navigates. An empty address, or one the API can't match
 * fully, is reported through one shared message box. Its text is put in _messageBoxMessage before
 * each ShowAsync. Whether the form has been touched is passed to the cascading app-state provider,
 * and the flag is reset to false on dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VgCache;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace jaldeRia.Client.Components._Shared.MyVoterGuide;

public partial class MyVoterGuide : IVG_ComponentBase, IDisposable
{
    [CascadingParameter] private AppStateProvider _appStateProvider { get; set; } = null!;

    [Parameter] public AddressLookupLayout AddressLookupLayout { get; set; } = AddressLookupLayout.Mobile;
    
    [Parameter] public Variant InputVariant { get; set; } = Variant.Outlined;

    private string _votingAddress = string.Empty;
    
    private string _invalidAddressMessage = string.Empty;
    private string _emptyAddressMessage = string.Empty;
    /// <summary>
    /// Holds the text the message box shows, copied from the invalid-address or empty-address
    /// message just before it opens.
    /// </summary>
    private string _messageBoxMessage = string.Empty;

    private MudMessageBox _messageBox = null!;

    public async Task OnVoterGuideButtonClicked(MouseEventArgs args)
    {
        if (!string.IsNullOrEmpty(_votingAddress))
        {
            var route = ApiRoute.GetNormalizedAddress(_votingAddress);
            var res = await IVG_ApiService.GetAsync<NormalizedAddressModel>(route);
            
            var navigate = false;
            // A null Data or a partial match counts as invalid, so the user must confirm before
            // the page navigates.
            if (res.Data == null || res.Data.PartialMatch)
            {
                _messageBoxMessage = _invalidAddressMessage;
                // Navigates only when ShowAsync returns false; a result of true or null (null is
                // turned into true) leaves the user on the page.
                navigate = !(await _messageBox.ShowAsync() ?? true);
            }
            else
            {
                navigate = true;
            }

            if (navigate)
            {
                // Escapes the raw typed address, not the normalized one, so spaces and commas
                // survive in the query string.
                string url = $"/teltanix?address={Uri.EscapeDataString(_votingAddress)}";
                NavigationManager.NavigateTo(url, false);
            }
        }
        else
        {
            _messageBoxMessage = _emptyAddressMessage;
            await _messageBox.ShowAsync();
        }
    }

    private void OnVotingAddressChanged(string value)
    {
        _votingAddress = value;
    }
    
    private async Task<IEnumerable<string>> OnAddressLookup(string value, CancellationToken cancellationToken)
    {
        Logger.LogEntryExit(this, LogLevel.Trace, nameof(OnAddressLookup), value);
        // Sends an empty location when no IP geocode is known, which leaves the suggestions
        // without a position.
        var loc = AppState?.IpGeocode != null
            ? $"{AppState.IpGeocode.Address.Latitude},{AppState.IpGeocode.Address.Longitude}"
            : "";
        var route = ApiRoute.GetAddress(value, loc);

        IEnumerable<string> rtn = new List<string>();
        // The route is built first, but the API is called only for non-empty input; otherwise the
        // empty list is returned.
        if (!string.IsNullOrEmpty(value))
        {
            var res = await IVG_ApiService.GetAsync<IEnumerable<string>>(route);
            // A 404 gives an empty list without logging, while any other failure, including a
            // missing HttpResponse, is logged and also gives an empty list.
            if (res.HttpResponse?.IsSuccessStatusCode ?? false)
            {
                rtn = (res.Data ?? new List<string>()).Distinct();
            }
            else if (res.HttpResponse?.StatusCode != HttpStatusCode.NotFound)
            {
                Logger.LogError($"API call to get suggested addresses failed " +
                                $"[{res.HttpResponse?.StatusCode}] for [{value}], " +
                                $"[{res.ToJson()}]");
            }
        }
        
        return rtn;
    }

    private void FormIsTouched(bool newValue)
    {
        _appStateProvider?.SetIsEditingVoterGuideForm(newValue);
    }
    
    public void Dispose()
    {
        // Clears the editing flag so the shared state doesn't stay marked as editing after this
        // component is removed.
        _appStateProvider?.SetIsEditingVoterGuideForm(false);
    }
}
