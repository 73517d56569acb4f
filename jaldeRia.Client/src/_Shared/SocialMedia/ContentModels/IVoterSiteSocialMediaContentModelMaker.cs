using IVG.Data.Models.VG;
using jaldeRia.Shared.Models;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

/// <summary>
/// Builds the social-media preview content for a guide page; the page's route data and culture key
/// decide which content is made.
/// </summary>
public interface IVoterSiteSocialMediaContentModelMaker
{
    // ie DistrictIntro
    public IEnumerable<string> PageRoutes { get; }

    // The string parameters will be passed in as needed
    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false);
}
