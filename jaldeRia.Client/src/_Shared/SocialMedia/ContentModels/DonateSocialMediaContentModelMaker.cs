/*
 * Returns fixed share metadata for the donation pages without calling any service, so every listed
 * route gets the same title, keywords, image and Twitter text.
 */
using Microsoft.AspNetCore.Components;
using IVG.Data.Models.VG;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class DonateSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// Any of these templates, matched exactly, selects this maker.
    /// </summary>
    public IEnumerable<string> PageRoutes =>
    [
        "/donate",
        "/donate/give-now",
        "/give"
    ];

    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        return Task.FromResult(new SocialMediaContentModel()
        {
            Title = "iVG - Give",
            Keywords = "donate, give, support tordeVik",
            Description = "Stand with us as we work to restore America to the principles envisioned by our Founding Fathers.",
            Image = "/images/pages/Donate-social-media.jpg",
            ImageAlt = "Give Hero",
            TwitterText = "Stand with us at tordeVik as we work to restore America to the principles envisioned by our Founding Fathers."
        });
    }
}
