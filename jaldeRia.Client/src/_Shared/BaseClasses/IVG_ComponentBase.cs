/*
 * Gives Blazor components one shared base. MudWrapperHelper uses reflection to copy a component's
 * public properties into a name-keyed map. IVG_ComponentBase has the framework inject the JS
 * runtime, navigation, dialogs, logging and the API services into each subclass. It also reads the
 * shared app state from a cascading provider. Subclasses reach all of these through inherited
 * members instead of declaring their own injections.
 */
using System.Reflection;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Services;
using jaldeRia.Shared.Services.CandidateGrades;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.CrmForm;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.FAQ;
using jaldeRia.Shared.Services.Healthz;
using jaldeRia.Shared.Services.IssueArticle;
using jaldeRia.Shared.Services.Lookup;
using jaldeRia.Shared.Services.OfficeLevel;
using jaldeRia.Shared.Services.Partner;
using jaldeRia.Shared.Services.PostcardMailing;
using jaldeRia.Shared.Services.PrayForLeaders;
using jaldeRia.Shared.Services.Search;
using jaldeRia.Shared.Services.Stats;
using jaldeRia.Shared.Services.StoreItem;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.SubscriberForm;
using jaldeRia.Shared.Services.USState;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Shared.Services.VoterInsights;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;
using jaldeRia.Shared.Services.ContactUs;
using jaldeRia.Shared.Services.Voter;

namespace jaldeRia.Client.Components._Shared.BaseClasses;

/// <summary>
/// Reads every public property of a component into a name-to-value map, for example to pass on
/// wrapped MudBlazor parameters.
/// </summary>
public static class MudWrapperHelper
{
    /// <summary>
    /// Properties come from the runtime type, not from T. If a derived carousel is passed with T as
    /// ComponentBase, its own parameters are still included. Each value is read by calling the
    /// property's getter on this instance, so the map holds the values at the time of the call.
    /// </summary>
    public static Dictionary<string, object?> GetParameterDictionary<T>(T component) where T : ComponentBase
    {
        // Get all properties of the T component
        PropertyInfo[] properties = component.GetType().GetProperties();

        // Create a dictionary to store the parameters
        Dictionary<string, object?> parameterDictionary = properties
            .Where(property => property.Name != "UserAttributes") // Exclude UserAttributes
            .ToDictionary(
                property => property.Name,
                property => property.GetValue(component));

        // Values can be null for unset properties, so callers must accept null entries under any
        // key.
        return parameterDictionary;
    }
}

/// <summary>
/// Base for pages and components that injects the shared JS, navigation, dialog, logging and guide
/// data services, plus the cascading app state.
/// </summary>
public class IVG_ComponentBase : ComponentBase
{
    /// <summary>
    /// The framework fills every [Inject] property after creating the component and before its
    /// lifecycle methods run. If a service is not registered, creating the component fails instead
    /// of leaving the property null.
    /// </summary>
    [Inject]
    public required IJSRuntime JsRuntime { get; set; }
    [Inject]
    public required NavigationManager NavigationManager { get; set; }
    [Inject]
    public required IDialogService DialogService { get; set; }
    [Inject]
    public required ILogger<IVG_ComponentBase> Logger { get; set; }

    [Inject]
    public required IIVG_ApiService IVG_ApiService { get; set; }
    [Inject]
    public required IApiLookupService ApiLookupService { get; set; }
    [Inject]
    public required IApiContentService ApiContentService { get; set; }
    [Inject]
    public required IApiElectionService ApiElectionService { get; set; }
    [Inject]
    public required IApiVoterInsightsService ApiVoterInsightsService { get; set; }
    [Inject]
    public required IApiSearchService ApiSearchService { get; set; }
    [Inject]
    public required IApiFaqsService ApiFaqsService { get; set; }
    /// <summary>
    /// This one is requested by its concrete class rather than an interface, so the container must
    /// register that exact type.
    /// </summary>
    [Inject]
    public required TordeVikService AptordeVikService { get; set; }
    [Inject]
    public required IApiIssueArticleService ApiIssueArticleService { get; set; }
    [Inject]
    public required IApiStoreItemService ApiStoreItemService { get; set; }
    [Inject]
    public required IApiPartnerService ApiPartnerService { get; set; }
    [Inject]
    public required IStatsService ApiStatsService { get; set; }
    [Inject]
    public required IApiOfficeLevelService ApiOfficeLevelService { get; set; }
    [Inject]
    public required IApiCrmFormService ApiCrmFormService { get; set; }
    [Inject]
    public required IContactUsApiService ContactUsApiService { get; set; }
    [Inject]
    public required IApiCandidateGradeService ApiCandidateGradeService { get; set; }
    [Inject]
    public required IApiSignupFormService ApiSignupFormService { get; set; }
    [Inject]
    public required IPrayForLeadersApiService ApiPrayForLeaderService { get; set; }
    [Inject]
    public required IVoterService ApiVoterService { get; set; }
    [Inject]
    public required IApiSubscriberService ApiSubscriberService { get; set; }
    [Inject]
    public required IApiHealthzService ApiHealthzService { get; set; }
    [Inject]
    public required IApiUSStateService ApiUSStateService { get; set; }
    /// <summary>
    /// All of these injected services are available from OnInitialized onward. Constructors and
    /// field initializers run before injection and cannot use them.
    /// </summary>
    [Inject]
    public required IApiPostcardMailingService ApiPostcardMailingService { get; set; }


    /// <summary>
    /// Needs a cascading AppStateProvider above it in the tree; AppState throws when that
    /// provider's state is null.
    /// </summary>
    [CascadingParameter]
    public required AppStateProvider AppStateProvider { get; set; }
    /// <summary>
    /// This is re-read from the provider on every access, so it follows any replacement of the
    /// provider's state. If no provider is cascaded at all, AppStateProvider itself is null, and
    /// access fails before this message can be thrown.
    /// </summary>
    public AppState.AppState AppState => AppStateProvider.AppState ?? throw new Exception($"AppState was null when it shouldn't have been");
}
