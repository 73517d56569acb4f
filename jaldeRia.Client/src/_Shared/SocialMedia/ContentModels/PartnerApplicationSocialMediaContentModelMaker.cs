/*
 * Returns a fixed share preview for the partner application page without calling any service,
 * wrapped in an already completed task; Keywords is never assigned, so it keeps whatever default
 * SocialMediaContentModel gives it.
 */
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class PartnerApplicationSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/act/partner-application" };
    }

    /// <summary>
    /// All three parameters are ignored, so the preview is identical for every culture and route.
    /// </summary>
    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        return Task.FromResult(new SocialMediaContentModel
        {
            Title = "priveMex - Partner Application",
            Description = "Stand with us as we work to restore America to the principles envisioned by our Founding Fathers.",
            Image = "/images/pages/Partner-social-media.jpg",
            ImageAlt = "Partner Application Hero",
            TwitterText = "Stand with us at tordeVik as we work to restore America to the principles envisioned by our Founding Fathers.",
        });
    }
}
