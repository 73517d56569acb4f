/*
 * Turns the guide route and query string into a VoterGuideRequestModel that the page exposes as
 * Request. On each parameter pass, OnParametersSetAsync looks up the state abbreviation and picks
 * a request type in priority order: address query, state route, preview, presidential, then
 * election key. Invalid state or preview links are sent to /home. The last built request is kept
 * in _key, and the method returns early when a new one compares equal, so repeated passes for the
 * same route leave Request untouched. GetVoterGuide fetches the guide for a request and then
 * pushes the voter record back into the shared app state through UpdateAppStateVoter.
 */
using AutoMapper;

using IVG.Data.Libs.Extensions;

using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Shared.Utilities;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;


using IVG.Data.Models.VG;

using jaldeRia.Shared.Services.Voter;
using jaldeRia.Shared.Services.Voter.Models;

namespace jaldeRia.Client.Components.VoterGuide;

[Route("/teltanix")]
[Route("/teltanix/state/{statek}")]
[Route("/teltanix/state/{statek}/eleck/{eleck:int}")]
[Route("/teltanix/eleck/{eleck:int}")]
[Route("/teltanix/eleck/{eleck:int}/state/{statek}")]
[Route("/teltanix/presidential")]
[Route("/teltanix/presidential/year/{year:int}")]
[Route("/teltanix/preview/eleck/{eleck:int}")]
[Route("/all-in-state/{statek}")]
public partial class VoterGuidePage
{
    private string _errorMessage = string.Empty;

    private VoterGuideRequestModel _key;

    /// <summary>
    /// Set only after a preview link passes its check.
    /// </summary>
    private Boolean _isPreview;

    /// <summary>
    /// Holds P, Email and resetcache=1 for an accepted preview link, and stays empty otherwise.
    /// </summary>
    private string _qsSuffix = "";

    private bool _clearCache;

    [Parameter]
    public int? ElecK { get; set; }

    [Parameter]
    public string? StateK { get; set; }

    [Parameter]
    public int? Year { get; set; }

    /// <summary>
    /// Starts as a None request until the first pass on a matching route replaces it.
    /// </summary>
    public VoterGuideRequestModel Request { get; set; } = new VoterGuideRequestModel()
    {
        VoterGuideRequestType = VoterGuideRequestType.None
    };

    [Inject]
    public required IMapper Mapper { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
    protected override async Task OnParametersSetAsync()
    {
       
        await base.OnParametersSetAsync();
        Uri uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);
        // Other routes can still trigger a parameter pass here, and only guide paths build a
        // request.
        if (!uri.AbsolutePath.ToLower().Contains("/teltanix".ToLower()) &&
            !uri.AbsolutePath.ToLower().Contains("all-in-state".ToLower()))
        {
            return;
        }

        VoterGuideRequestModel newRequest = new VoterGuideRequestModel()
        {
            VoterGuideRequestType = VoterGuideRequestType.None
        };

        // An empty string means no state was given or the lookup found none.
        newRequest.StateK = await GetStateAbbreviation(StateK);

        newRequest.ElecK = ElecK;
        newRequest.Year = Year;
        newRequest.SearchAddress = null;
        newRequest.CultureInfoK = AppState.MrCulture;


        //read query strings.
        var  queryHelper= QueryHelpers.ParseQuery(uri.Query);
        
        var segments = uri.Segments;
        var  address = string.Empty;
        // Read on every pass so that both _key and Request carry the current cache flag.
        _clearCache = AppStateProvider.ClearCache;

        if (queryHelper.TryGetValue("address", out var addressValue))
        {
            address = addressValue.ToString();
        }
        
        // An address query overrides every route form, so /teltanix/state/ca?address=x becomes an
        // address search.
        if (!address.IsNullOrEmpty())
        {
            newRequest.VoterGuideRequestType = VoterGuideRequestType.AddressSearch;
            newRequest.SearchAddress = address;
        }


        

        else if ((uri.AbsolutePath.Contains("state")) || (uri.AbsolutePath.Contains("all-in-state")))
        {
            //check to see if the stateK was done.
            if ((newRequest.StateK??"").Trim().IsNullOrEmpty())
            {
                // Every state route gives a StateK. Without one, this pass comes from the app
                // state's cascade on navigation, before the router hands over the new route's
                // parameters: wait for them.
                if (StateK == null)
                {
                    return;
                }

                //then push that url back to /home.
                NavigationManager.NavigateTo("/home", forceLoad: false);
            }
            else
            {
                // Reached when there is no address and the path contains "state", so
                // /teltanix/eleck/5/state/ca becomes a State request, not an Eleck one.
                newRequest.VoterGuideRequestType = VoterGuideRequestType.State;
            }
        }
        
        else if ((uri.AbsolutePath.ToLower().Contains("preview".ToLower())))
        {

            
            // Preview paths are checked before the presidential and election key branches.
            newRequest.VoterGuideRequestType = VoterGuideRequestType.Preview;

            var p = string.Empty;
            var email = string.Empty;

            if (queryHelper.TryGetValue("p", out var pvalue))
            {
                p = pvalue.ToString();
            }

            if (queryHelper.TryGetValue("Email", out var emailvalue))
            {
                email = emailvalue.ToString();
            }
            
            // The p value must equal the deterministic hash of a string built from ElecK and the
            // Email value, and ElecK must be at least 10000, or the link goes to /home.
            if ((p != $"Staff{ElecK}Preview{email}-today".GetDeterministicHashCode().ToString()) || (ElecK < 10000))
            {
                NavigationManager.NavigateTo("/home", forceLoad: false);
            }
            else
            {
                // Rebuilt from the accepted query values.
                _qsSuffix = $"P={p}&Email={email}&resetcache=1";
                _isPreview = true;
            }
            
        }

        

        else if (uri.AbsolutePath.Contains("presidential"))
        {
            newRequest.VoterGuideRequestType = VoterGuideRequestType.Presidential;
            // Without a year segment, the current local calendar year is used.
            newRequest.Year = Year ?? DateTime.Now.Year;
        }
        else if (uri.AbsolutePath.Contains("eleck") || ((ElecK ?? 0) > 0))
        {
        
        
            // Also reached when the path lacks "eleck" but an ElecK parameter above zero is set.
            newRequest.VoterGuideRequestType = VoterGuideRequestType.Eleck;
        }

        
        
        
        
        // Stops a rebuild of the same request on a repeated parameter pass from replacing Request.
        if (_key == newRequest)
        {
            //Nothing has changed.  don't do anything.
            return;
        }
        
        
        // _key and Request are separate instances with the same values, so a change to Request,
        // such as GetVoterGuide setting VoterK on its argument, leaves _key unchanged.
        _key = new VoterGuideRequestModel()
        {
          VoterGuideRequestType  = newRequest.VoterGuideRequestType,
          StateK = newRequest.StateK,
          ElecK = newRequest.ElecK,
          Year = newRequest.Year,
          SearchAddress = newRequest.SearchAddress,
          ClearCache = _clearCache,
          CultureInfoK = AppState.MrCulture,
          VoterK = AppState.Voter.VoterK
        };
        
        Request = new VoterGuideRequestModel()
        {
            VoterGuideRequestType  = newRequest.VoterGuideRequestType,
            StateK = newRequest.StateK,
            ElecK = newRequest.ElecK,
            Year = newRequest.Year,
            SearchAddress = newRequest.SearchAddress,
            ClearCache = _clearCache,
            CultureInfoK = AppState.MrCulture,
            VoterK = AppState.Voter.VoterK
        };
            
        
        Logger.LogDebug($"Request at end of Parameters [{Request.ToJson()}]");

    }

    /// <summary>
    /// Returns the state key for a route state name. It returns an empty string when the name is
    /// null, when no state is found, or when the lookup throws, and in that last case it logs the
    /// error.
    /// </summary>
    private async Task<string> GetStateAbbreviation(string? stateName)
    {
        if (stateName == null)
        {
            return "";
        }
        
        try
        {
            // The name is lowercased before the lookup.
            USStateModel? model = await ApiUSStateService.Get(stateName.ToLower());

            return model == null ? "" : model.StateK;
        }
        catch (Exception e)
        {
            Logger.LogError(e,$"Error obtaining a state for {stateName}");
        }

        return "";
    }


    private async Task<VoterGuideModel> GetVoterGuide(VoterGuideRequestModel request)
    {
        Logger.LogEntryExit(this, LogLevel.Information, "GetVoterGuide", request.ToJson());
        
        // Taken from the current voter so the service sees the latest VoterK, even if it changed
        // after the request was built.
        request.VoterK = AppState.Voter.VoterK;

        var voterGuide = await AptordeVikService.GetVoterGuide(request);
        
        
        // Runs after the guide is fetched, and errors from the update call are logged there rather
        // than thrown.
        await UpdateAppStateVoter(request);
        
        
        return voterGuide;
    }


    private async Task UpdateAppStateVoter(VoterGuideRequestModel request)
    {
        // The request travels with a mapped copy of the app state voter.
        var updateRequest = new UpdateVoterRequest()
        {
            Request = request,
            Voter = Mapper.Map<VoterRequestModel>(AppState.Voter)
        };
        try
        {
            var voterResponse = await AptordeVikService.UpdateVoter(updateRequest);

            // The service response replaces the voter held by the app state provider.
            await AppStateProvider.UpdateVoter(voterResponse);
        }
        catch (Exception e)
        {
            Logger.LogError(e, $"Error updating the voter record.");
        }
    }   
}
