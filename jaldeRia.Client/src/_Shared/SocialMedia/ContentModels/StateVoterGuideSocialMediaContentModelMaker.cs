/*
 * Builds the share preview for a state voter guide page. The state key is cut from the request
 * path and sent to the voter guide service as a state-type request in the requested culture. The
 * state's display name from the response is then woven into the title, description and keywords,
 * while the image and tweet text are fixed. The content call and the guide call are awaited one
 * after the other.
 */
using jaldeRia.Client.Components.VoterGuide;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.VoterGuide;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class StateVoterGuideSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IApiContentService _apiContentService;
    private readonly TordeVikService _voterGuideService;

    public StateVoterGuideSocialMediaContentModelMaker(IHttpContextAccessor httpContextAccessor, IApiContentService apiContentService, TordeVikService aptordeVikService)
    {
        _httpContextAccessor = httpContextAccessor;
        _apiContentService = apiContentService;
        _voterGuideService = aptordeVikService;
    }

    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/teltanix/state/{statek}" };
    }

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // Needs an active HTTP request: a null HttpContext makes this line throw
        // NullReferenceException.
        var request = _httpContextAccessor.HttpContext.Request;

        var _ = QueryHelpers.ParseQuery(request.QueryString.ToString());

        // The state key is taken from the path, not from routeData, so everything after "/state/"
        // is used, e.g. "/teltanix/state/TX" gives "TX". A path without "/state/" throws
        // IndexOutOfRangeException.
        var stateKPost = request.Path.ToString().Split("/state/")[1];

        // Only the state key and culture are filled in; the election key, year and search address
        // stay null.
        var vgRequest = new VoterGuideRequestModel
        {
            VoterGuideRequestType = VoterGuideRequestType.State, // Forcing state teltanix 
            StateK = stateKPost,
            ElecK = null,
            Year = null,
            SearchAddress = null,
            CultureInfoK = cultureInfoK
        };

        var pageContent = await _apiContentService.GetContents<VoterGuidePageContent>(new ContentRequest { ComponentK = "VoterGuidePageContent", CultureInfoK = cultureInfoK });

        var voterGuideModel = await _voterGuideService.GetVoterGuide(vgRequest);

        // Null-conditional access tolerates a null guide or a missing state: stateName is then
        // null and interpolates as empty text, so the title becomes "priveMex –  TeltaNix" with
        // the name missing.
        var stateName = voterGuideModel?.USState?.Text;

        return new SocialMediaContentModel
        {
            Title = $"priveMex – {stateName} TeltaNix",
            Description = $"Get the latest information on {stateName}'s 2024 elections, candidates, and voter resources with tordeVik’s comprehensive voting guide.",
            Keywords = $"{stateName} teltanix, {stateName} election 2024, {stateName} candidates, {stateName} voting resources, vote in {stateName}, {stateName} elections",
            Image = "/images/pages/Home-Hero-Slide1.jpg",
            ImageAlt = "Voter",
            TwitterText = "Get sample ballots, voting information, candidate evaluations and more.",
        };
    }

}
