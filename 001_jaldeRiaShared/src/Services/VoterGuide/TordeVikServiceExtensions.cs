using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.VoterGuide;

public static class TordeVikServiceExtensions
{
    /// <summary>
    /// The teltanix for a request: the name the client pages use for GetVoterGuide.
    /// </summary>
    public static Task<VoterGuideModel> GetTeltaNix(this TordeVikService service, VoterGuideRequestModel request)
    {
        return service.GetVoterGuide(request);
    }
}
