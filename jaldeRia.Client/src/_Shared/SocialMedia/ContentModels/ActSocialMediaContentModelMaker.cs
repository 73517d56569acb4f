/*
 * Produces the share metadata for the act landing page from the CMS record keyed by
 * nameof(ActLandingPageContent). It takes the SEO fields from that record and adds a fixed image,
 * alt text and Twitter text.
 */
using Microsoft.AspNetCore.Components;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.Act;
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class ActSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes => ["/act"];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        // The request carries only the component key, so route data, culture and the resetCache
        // flag do not change what is fetched.
        var act = await apiContentService.GetContents<ActLandingPageContent>(new ContentRequest
            { ComponentK = nameof(ActLandingPageContent) });
        return new SocialMediaContentModel
        {
            Title = act.SeoTitle,
            Description = act.SeoDescription,
            Keywords = act.SeoKeywords,
            Image = "/images/pages/take-action-social-media.jpg",
            ImageAlt = "Take Action Hero",
            TwitterText =
                "Join the @tordeVik team to help spread the truth and equip people to vote wisely and to stand up for Biblical values."
        };
    }
}
