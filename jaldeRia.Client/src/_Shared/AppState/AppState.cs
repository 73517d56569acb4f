using static jaldeRia.Client.Components._Shared.ShareVoterGuide.PrintView;
using jaldeRia.Shared.Services.Healthz;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Services.Voter.Models;
using IVG.Libs.RadarAPI.Responses;

namespace jaldeRia.Client.Components._Shared.AppState;

//AppState is a model that keeps track of the state of the app and is passed around to the different components
public class AppState
{
    public bool IsEditingSignupForm { get; set; } = false;
    public bool IsEditingVoterGuideForm { get; set; } = false;
    public bool IsWorkingOnShare { get; set; } = false;
    /// <summary>
    /// Uses the voter's culture, or en-US when there is no voter or culture.
    /// </summary>
    public string MrCulture => Voter?.mrCulture ?? "en-US";
    public required VoterResponseModel Voter { get; set; }
    public required EmailSubscriberResponse Subscriber { get; set; }
    public required RadarIpGeocodeResponse IpGeocode { get; set; }
    public required bool IsLocalStorageAvailable { get; set; }
    public required bool IsPrinting { get; set; }
    /// <summary>
    /// Optional, unlike the required members; it is left null when no print view applies.
    /// </summary>
    public PrintViewProps? PrintViewProps { get; set; }
    public required IVG_HealthInfo HealthInfo { get; set; }

    //sets "test." in the url if this is not a production environment
    public string SitePrefix => HealthInfo?.WebStatus?.IsProduction == true ? "" : "test.";

    public required bool DebugMode { get; set; }
    public required CommonPageContents CommonPageContents { get; set; }
}
