/*
 * Gathers everything the site needs before any page renders, then hands it to the page tree. In
 * order, it loads health info, English common contents, supported cultures, an IP geocode, local
 * storage state, a subscriber and a voter, and then builds AppState. Keys read from local storage
 * feed the subscriber and voter lookups, and the resulting keys are written back. BuildRenderTree
 * picks an error, loading or OK view from the _hasError and _isConnected flags. The OK view gets
 * this component as a cascading value, so descendants change shared state through UpdateVoter,
 * UpdateSubscriber, SwitchLanguage and the setters.
 */
using AutoMapper;
using Blazored.LocalStorage;
using Castle.Core.Internal;
using IVG.Data.Models.VG;
using IVG.Libs.ClientServices;
using IVG.Libs.RadarAPI;
using IVG.Libs.RadarAPI.Responses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services;
using jaldeRia.Shared.Services.BrowserInfo;
using jaldeRia.Shared.Services.BrowserInfo.LocalStorage;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.Healthz;
using jaldeRia.Shared.Services.Lookup;
using jaldeRia.Shared.Services.Partner;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Services.Voter;
using jaldeRia.Shared.Services.Voter.Models;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace jaldeRia.Client.Components._Shared.AppState;

/// <summary>
/// The partner who created this coded URL will have their k appear under partner @code. Otherwise this @code
/// should be 'iVG'.
/// </summary>
public class AppStateProvider : ComponentBase
{
    /// <summary>
    /// Passed to GetValidPartnerK; the empty default makes that method return "iVG" without a
    /// server call.
    /// </summary>
    [SupplyParameterFromQuery(Name = "partner")] public string PartnerQueryParam { get; set; } = "";

    /// <summary>
    /// This value is the current state URL encoded.
    /// </summary>
    [SupplyParameterFromQuery(Name = "address")]
    public string AddressParam { get; set; } = "";

    /// <summary>
    /// This value is the voter's current email.
    /// </summary>
    [SupplyParameterFromQuery(Name = "email")]
    public string EmailParam { get; set; } = "";

    /// <summary>
    /// Copied unchanged into the voter request as ReferralType.
    /// </summary>
    [SupplyParameterFromQuery(Name = "referralType")]
    public string RefferalTypeParam { get; set; } = "";

    /// <summary>
    ///     Page level language. Determines language selection.
    /// </summary>
    [SupplyParameterFromQuery(Name = "culture")]
    public string CultureParam { get; set; } = "";

    /// <summary>
    /// Raw query text; only ClearCache interprets it.
    /// </summary>
    [SupplyParameterFromQuery(Name = "resetCache")]
    public string ResetCache { get; set; } = "";

    /// <summary>
    /// Null becomes "", then it is trimmed and lowercased, so " TRUE " normalizes to "true".
    /// </summary>
    private string _normalizedResetCache => (ResetCache ?? "").Trim().ToLower();

    /// <summary>
    /// True only for "1", "true" or "yes" after normalization; any other value, such as "on", is
    /// false. It is forwarded only to the partner lookup.
    /// </summary>
    public bool ClearCache => _normalizedResetCache is "1" or "true" or "yes";
    /// <summary>
    /// Set only by the catch in OnInitializedAsync; BuildRenderTree checks it before anything else.
    /// </summary>
    private bool _hasError;
    /// <summary>
    /// Set only after AppState is assigned, so until then the loading view shows.
    /// </summary>
    private bool _isConnected;
    /// <summary>
    /// False until InitializeLocalStorageAccess runs, so every storage helper does nothing before
    /// that call.
    /// </summary>
    private bool _isLocalStorageAvailable;

    /// <summary>
    /// Shown if startup fails before the English common contents load; replaced by their
    /// AppStateErrorMessage afterwards.
    /// </summary>
    private string _generalErrorMessage =
        "An unexpected error occurred during the initialization of the web site. Please contact <a href='mailto:info@helpdesk.example?subject=Unknown Error on helpdesk.example>info@helpdesk.example</a> with details.";
    [Inject] public required ILocalStorageCapabilitiesService LocalStorageCapabilities { get; set; }
    [Inject] public required ILocalStorageService LocalStorage { get; set; }
    [Inject] public required IApiLookupService ApiLookupService { get; set; }
    [Inject] public required IVoterService ApiVoterService { get; set; }
    [Inject] public required TordeVikService AptordeVikService { get; set; }
    [Inject] public required IApiSubscriberService ApiSubscriberService { get; set; }
    [Inject] public required IApiHealthzService ApiHealthzService { get; set; }
    [Inject] public required IApiPartnerService ApiPartnerService { get; set; }
    [Inject] public required ILogger<AppStateProvider> Logger { get; set; }
    [Inject] public required IJSRuntime JsRuntime { get; set; }
    [Inject] public required IBrowserInfoService BrowserInfoService { get; set; }
    [Inject] public required IClientService ClientService { get; set; }
    [Inject] public required IRadarService RadarService { get; set; }
    [Inject] public required IApiContentService ApiContentService { get; set; }
    [Inject] public required IMapper Mapper { get; set; }

    /// <summary>
    /// Rendered only after a successful startup, inside a cascading value of this component.
    /// </summary>
    [Parameter] public required RenderFragment<AppStateProvider> OkView { get; set; }

    /// <summary>
    /// When null, a DefaultLoadingView with height 300 is used instead.
    /// </summary>
    [Parameter] public RenderFragment? LoadingView { get; set; }

    /// <summary>
    /// Null until OnInitializedAsync completes without an exception.
    /// </summary>
    public AppState? AppState { get; private set; }

    /// <summary>
    /// Either the server list or the two-entry English/Spanish fallback.
    /// </summary>
    public List<CultureInfoModel>? SupportedCultures { get; private set; }

    protected override async Task OnInitializedAsync()
    {
        Logger.LogEntryExit(this);
        await base.OnInitializedAsync();

        try
        {
            // The health call has no local try, so if it throws, startup ends in the catch below
            // and the error view shows.
            var healthInfo = await ApiHealthzService.GetAsync("");

            // English contents load before the voter's culture is known, so a readable error
            // message is ready if a later step fails.
            var commonPageContents = await ApiContentService.GetContents<CommonPageContents>(new ContentRequest
            {
                CultureInfoK = "en-US",
                ComponentK = CommonPageContents.Id
            });

            _generalErrorMessage = commonPageContents.AppStateErrorMessage;

            // GetSupportedCultures and GetIpGeoCode catch their own errors, so neither can abort
            // startup.
            SupportedCultures = await GetSupportedCultures();
            var IpGeocode = await GetIpGeoCode();
            // Must run before GetStorage; otherwise the availability flag is still false and
            // GetStorage returns zero keys.
            await InitializeLocalStorageAccess();
            var storage = await GetStorage();

            // The subscriber is resolved first because its key goes into the voter request.
            var subscriber = await GetOrInitSubscriber(EmailParam, AddressParam, storage);
            var partnerK = await GetValidPartnerK(PartnerQueryParam);

            var voter = await GetOrInitVoter(
                partnerK,
                EmailParam,
                AddressParam,
                RefferalTypeParam,
                CultureParam,
                IpGeocode == null
                    ? ""
                    : $"{{\"i\":\"{IpGeocode.Ip}\",\"l\":\"{IpGeocode.Address.Latitude},{IpGeocode.Address.Longitude}\"}}",
                subscriber.EmailListSubscriberK,
                storage);

            // GetOrInitVoter returns null only when both the server lookup and the upsert fail, so
            // this line then throws and the catch below shows the error view.
            await UpsertStorage(storage, voter.VoterK, subscriber.EmailListSubscriberK);

            // Contents are fetched again in the voter's culture, falling back to en-US when
            // mrCulture is empty. _generalErrorMessage keeps the English text.
            var commonPageContentsLocale = await ApiContentService.GetContents<CommonPageContents>(new ContentRequest
            {
                CultureInfoK = voter.mrCulture.IsNullOrEmpty() ? "en-US" : voter.mrCulture,
                ComponentK = CommonPageContents.Id
            });

            // IpGeocode can still be null here when the geocode lookup failed; the ! only
            // suppresses the nullability warning.
            AppState = new AppState
            {
                Voter = voter,
                Subscriber = subscriber,
                IpGeocode = IpGeocode!,
                HealthInfo = healthInfo,
                DebugMode = false,
                IsLocalStorageAvailable =  _isLocalStorageAvailable,
                IsPrinting = false,
                CommonPageContents = commonPageContentsLocale
            };

            // Set after AppState is assigned, so the connected branch of BuildRenderTree never
            // sees a half-built state.
            _isConnected = true;

            // Tell the component tree that a new `OkView` (and its cascading value) is ready.
            await InvokeAsync(StateHasChanged);
        }
        catch (Exception e)
        {
            // Reached by any step without its own try: health, contents, UpsertStorage, or a null
            // voter.
            Logger.LogError(e, e.Message);
            _hasError = true; // will force the error view to render
        }
    }

    private async Task InitializeLocalStorageAccess()
    {
        // Availability comes from the capabilities service rather than from a trial read or write.
        _isLocalStorageAvailable = (await LocalStorageCapabilities.GetLocalStorageCapabilities()).IsAvailable;
        if (!_isLocalStorageAvailable)
        {
            Logger.LogInformation("Local storage is not available.");
        }
    }

    private async Task<RadarIpGeocodeResponse> GetIpGeoCode()
    {
        // Stays null on any failure; the caller then passes "" as the IP argument.
        RadarIpGeocodeResponse IpGeocode = null;
        try
        {
            IpGeocode = await RadarService.GetIpGeocode();
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
        }

        return IpGeocode;
    }

    private async Task<List<CultureInfoModel>> GetSupportedCultures()
    {
        List<CultureInfoModel>? response = null;
        try
        {
            // If the lookup returns null, ToList throws an ArgumentNullException, which lands in
            // the catch and leads to the fallback list.
            response = (await ApiLookupService.GetCultureInfo("")).ToList();
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
        }

        // ??= replaces only null, so an empty list from the server is kept as it is.
        response ??= new List<CultureInfoModel>(2)
        {
            new()
            {
                CultureInfoK = "en-US",
                Text = "English",
                TwoLetterAbbreviation = "en"
            },
            new()
            {
                CultureInfoK = "es-US",
                Text = "Spanish",
                TwoLetterAbbreviation = "es"
            }
        };

        return response;
    }

    private async Task<AppStateStorage> GetStorage()
    {
        // Zero keys mean nothing is stored. They are returned when storage is unavailable, the
        // item is absent or the read throws.
        var storage = new AppStateStorage
        {
            SubscriberK = 0,
            VoterK = 0
        };

        if (!_isLocalStorageAvailable)
        {
            return storage;
        }
        try
        {
            // The key is the enum member's name as text.
            var localStorageState =
                await LocalStorage.GetItemAsync<AppStateStorage>(StorageKey.AppState.ToString());
            if (localStorageState != null)
            {
                storage = localStorageState;
            }
        }
        catch (Exception e)
        {
            // A read error is logged and the zero-key object is returned.
            Logger.LogError(e, "Reading local storage failed.");
        }

        return storage;
    }

    /// <summary>
    /// Any empty, default, inactive or unknown partner, or a lookup failure, yields "iVG". A
    /// partner is accepted only when active and with a type key of 60 or more.
    /// </summary>
    private async Task<string> GetValidPartnerK(string partnerQueryParam)
    {
        const string defaultValue = "iVG";

        // Null or empty input returns the default before any try.
        if (partnerQueryParam.IsNullOrEmpty()) return defaultValue;
        try
        {
            // The comparison ignores case, so "IVG" also maps to the default without a server
            // call.
            if (partnerQueryParam.IsNullOrEmpty() || partnerQueryParam.ToLower() == defaultValue.ToLower()) return defaultValue;

            // ClearCache is forwarded so the partner lookup can be told to bypass its cache.
            var partnerRequest = new GetPartnerRequest() { PartnerK = partnerQueryParam, ClearCache = ClearCache };
            var partner = await ApiPartnerService.GetPartner(partnerRequest);

            // For example, PartnerTypeK 60 with IsActive true returns partner.PartnerK. A type of
            // 59, an inactive partner or a null result returns "iVG".
            return (partner is { PartnerTypeK: >= 60, IsActive: true })
                ? partner.PartnerK
                : defaultValue;
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
        }

        return defaultValue;
    }

    /// <summary>
    /// Removes only the stored keys, so the next startup looks up or creates the user without them.
    /// The in-memory AppState is left as it is, and the health endpoint is then called.
    /// </summary>
    public async Task ResetUser()
    {
        using var _ = Logger.LogEntryExit(this);
        if (_isLocalStorageAvailable)
        {
            await LocalStorage.RemoveItemAsync(StorageKey.AppState.ToString());
        }

        await ApiHealthzService.GetAsync("");
    }

    /// <summary>
    /// Tries CreateOrGetVoter first; if that throws or returns null, the request is filled with
    /// defaults and sent to UpsertVoter. Null comes back only if both calls fail.
    /// </summary>
    private async Task<VoterResponseModel> GetOrInitVoter(
        string partnerK = null,
        string email = null, string address = null,
        string referralType = null,
        string cultureInfoId = null,
        string ipAddress = null,
        int? subscriberK = null,
        AppStateStorage storage = null)
    {
        using var _ = Logger.LogEntryExit(this);
        // OnInitializedAsync always passes the object from GetStorage, which is never null, so an
        // absent stored voter sends 0 rather than NullVoterK.
        var voterRequest = new VoterRequestModel
        {
            ReferralType = referralType,
            UserAgent = await BrowserInfoService.GetUserAgent(),
            ReferringURL = await BrowserInfoService.GetRefererInfo(),
            IP = ipAddress ?? "",
            CultureInfoK = cultureInfoId,
            IsBot = false,
            PartnerK = partnerK,
            Email = email,
            Address = address,
            SubscriberK = subscriberK,
            VoterK = storage?.VoterK ?? VoterResponseModel.NullVoterK
        };

        Logger.LogDebug("Looking up {voterK}", voterRequest.VoterK);

        VoterResponseModel voter = null;

        try
        {
            voter = await ApiVoterService.CreateOrGetVoter(voterRequest);
        }
        catch (Exception e)
        {
            Logger.LogError(e, e.Message);
        }

        // When the server call fails, the request is filled with defaults and sent through
        // UpsertVoter instead, whose voter is returned.
        if (voter is null)
        {
            Logger.LogWarning("Voter was not created on the server, so created on the client!");
            // Both visit timestamps are set on the client because the server did not supply them.
            voterRequest.FirstVisit = DateTime.UtcNow;
            voterRequest.LastVisit = DateTime.UtcNow;
            // An empty email becomes null rather than "".
            voterRequest.Email = voterRequest.Email.IsNullOrEmpty() ? null : voterRequest.Email;

            // If this stupid error happens, just take care of it. There is always a partner.
            voterRequest.PartnerK ??= "iVG";
            voterRequest.Address ??= "";
            voterRequest.CultureInfoK ??= "en-US";

            try
            {
                // A failure here leaves voter null, which the caller's UpsertStorage call then
                // dereferences.
                voter = await ApiVoterService.UpsertVoter(voterRequest);
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
            }
        }

        return voter;
    }

    /// <summary>
    /// Does nothing before startup completes or without local storage; the stored voter key is
    /// rewritten only when it differs from the voter's.
    /// </summary>
    public async Task UpdateVoter(VoterResponseModel voter)
    {
        if (AppState == null || _isLocalStorageAvailable == false)
        {
            return;
        }

        // Storage is reread on every call rather than cached, so the comparison uses what is
        // persisted now.
        var storage = await GetStorage();
        // The same voter comes back with what the server now holds (an address just found, say).
        AppState.Voter = voter;
        // For example, stored 0 and voter.VoterK 42 writes 42; an equal key skips the write.
        if (storage.VoterK != voter.VoterK)
        {
            await UpsertStorage(storage, voter.VoterK, storage.SubscriberK);
        }
    }

    /// <summary>
    /// A failure returns a placeholder with the stored key (0 without one) rather than throwing, so
    /// voter creation can still proceed.
    /// </summary>
    private async Task<EmailSubscriberResponse> GetOrInitSubscriber(string email, string address,
        AppStateStorage storage)
    {
        using var _ = Logger.LogEntryExit(this);
        try
        {
            // The subscriber key is 0 when nothing is stored.
            var subscriberRequest = new GetSubscriberRequest
            {
                EmailAddress = email,
                SingleLineAddress = address,
                SubscriberK = storage?.SubscriberK ?? 0
            };

            Logger.LogDebug("Looking up subscriber [{0}]", subscriberRequest.SubscriberK);

            var subscriber = await ApiSubscriberService.GetOrCreateSubscriber(subscriberRequest);

            return subscriber;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Error obtaining the subscriber");
        }

        // CrmSyncStatusK 0 and the stored key, or 0, make up the placeholder.
        return new EmailSubscriberResponse
        {
            CrmSyncStatusK = 0,
            EmailListSubscriberK = storage?.SubscriberK ?? 0
        };
    }

    /// <summary>
    /// AppState.Subscriber is replaced only when the key differs, and not at all without local
    /// storage.
    /// </summary>
    public async Task UpdateSubscriber(EmailSubscriberResponse subscriber)
    {
        if (AppState == null || _isLocalStorageAvailable == false)
        {
            return;
        }

        var storage = await GetStorage();
        if (storage.SubscriberK != subscriber.EmailListSubscriberK)
        {
            AppState.Subscriber = subscriber;
            await UpsertStorage(storage, storage.VoterK, subscriber.EmailListSubscriberK);
        }
    }

    /// <summary>
    /// Mutates the passed storage object and writes only when a key changed. For example, stored
    /// voter 0 and subscriber 12, called with 45 and 12, sets VoterK to 45 and saves once.
    /// </summary>
    private async Task UpsertStorage(AppStateStorage storage, int voterK, int subscriberK)
    {
        if (_isLocalStorageAvailable == false) return;
        
        var shouldSave = false;
        if (storage.SubscriberK != subscriberK)
        {
            storage.SubscriberK = subscriberK;
            shouldSave = true;
        }

        if (storage.VoterK != voterK)
        {
            storage.VoterK = voterK;
            shouldSave = true;
        }

        if (shouldSave)
        {
            await LocalStorage.SetItemAsync(StorageKey.AppState.ToString(), storage);
        }
    }

    public async Task SwitchLanguage(string newLanguage)
    {
        if (AppState != null)
        {
            // The mapping creates a new request, so AppState.Voter keeps its culture until the
            // server update returns.
            var voter = Mapper.Map<VoterRequestModel>(AppState.Voter);
            voter.CultureInfoK = newLanguage;

            // The server update is sent with a Create voter guide request in the new culture. If
            // it throws, the local culture and contents stay unchanged.
            await AptordeVikService.UpdateVoter(new UpdateVoterRequest
            {
                Voter = voter,
                Request = new VoterGuideRequestModel
                {
                    VoterGuideRequestType = VoterGuideRequestType.Create,
                    CultureInfoK = newLanguage
                }
            });
        }

        AppState.Voter.mrCulture = newLanguage;
        // Reloads common contents in the new language so shared labels switch too.
        AppState.CommonPageContents = await ApiContentService.GetContents<CommonPageContents>(new ContentRequest
        {
            CultureInfoK = newLanguage,
            ComponentK = CommonPageContents.Id
        });

        // Rerenders so cascading consumers see the new culture and contents.
        StateHasChanged();
    }

    public void SetIsEditingSignupForm(bool newState)
    {
        AppState.IsEditingSignupForm = newState;
        // Rerenders so consumers of the cascading value see the flag change.
        StateHasChanged();
    }

    public void SetIsEditingVoterGuideForm(bool newState)
    {
        AppState.IsEditingVoterGuideForm = newState;
        StateHasChanged();
    }

    public void SetIsWorkingOnShare(bool newState)
    {
        // No StateHasChanged here, so the change shows only at the next render.
        AppState.IsWorkingOnShare = newState;
    }

    /// <summary>
    /// Wraps everything in an ErrorBoundary. The content is chosen in this order: error view, OK
    /// view (or error view if AppState is null), the supplied LoadingView, then DefaultLoadingView.
    /// Sequence numbers are fixed constants so the renderer can diff branches.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ErrorBoundary>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            if (_hasError)
            {
                contentBuilder.OpenComponent<DefaultErrorView>(2);
                contentBuilder.AddComponentParameter(3, "Message", _generalErrorMessage);
                contentBuilder.CloseComponent();
                return;
            }

            if (_isConnected)
            {
                if (AppState == null)
                {
                    contentBuilder.OpenComponent<DefaultErrorView>(4);
                    contentBuilder.AddComponentParameter(5, "Message", _generalErrorMessage);
                    contentBuilder.CloseComponent();
                    return;
                }

                // Descendants receive this component, not just AppState, so they can call its
                // update methods.
                contentBuilder.OpenComponent<CascadingValue<AppStateProvider>>(6);
                contentBuilder.AddComponentParameter(7, "Value", this);
                contentBuilder.AddComponentParameter(8, "ChildContent",
                    (RenderFragment)(okBuilder => okBuilder.AddContent(9, OkView(this))));
                contentBuilder.CloseComponent();
                return;
            }

            if (LoadingView != null)
            {
                contentBuilder.AddContent(10, LoadingView);
                return;
            }

            contentBuilder.OpenComponent<DefaultLoadingView>(11);
            contentBuilder.AddComponentParameter(12, "Height", 300);
            contentBuilder.CloseComponent();
        }));
        // Exceptions thrown while rendering children show DefaultErrorView with both the exception
        // and the general message.
        builder.AddAttribute(13, "ErrorContent", (RenderFragment<Exception>)(errorContext => errorBuilder =>
        {
            errorBuilder.OpenComponent<DefaultErrorView>(14);
            errorBuilder.AddComponentParameter(15, "Exception", errorContext);
            errorBuilder.AddComponentParameter(16, "Message", _generalErrorMessage);
            errorBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
