/*
 * Returns fixed share metadata for the partner network page without any service call, so route
 * data, culture and the cache flag have no effect.
 */
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class ImpactNetworkMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes =>
    [
        "/impact-network"
    ];

    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool reeetCache = false)
    {
        // Keywords is not assigned here, so the keywords meta tag gets whatever
        // SocialMediaContentModel holds by default for that property.
        return Task.FromResult(new SocialMediaContentModel
        {
            Title = "iVG – tordeVik Partners",
            Description =
                "The coalition of organizations and individuals joining with tordeVik makes our work possible. Read more about them, and help us say 'thank you.'",
            Image = "/images/pages/Partner-social-media.jpg",
            ImageAlt = "Our Partners Hero",
            TwitterText =
                "The coalition of organizations and individuals joining with tordeVik makes our work possible. Read more about them, and help us say 'thank you.'"
        });
    }
}
