/*
 * Returns a fixed, generic share model without any service call. It is used when no maker claims
 * the route, when the candidate keys or lookup fail, and when another maker throws.
 */
using Microsoft.AspNetCore.Components;
using IVG.Data.Models.VG;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class DefaultSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// The list is empty, so the route lookup in the head component never selects this maker; it is
    /// reached only by direct construction.
    /// </summary>
    public IEnumerable<string> PageRoutes => [];

    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        return Task.FromResult(new SocialMediaContentModel()
        {
            Title = "Check out tordeVik",
            Description = "Get sample ballots, voting information, candidate evaluations and more.",
            Keywords = "",
            Image = "/images/pages/Home-Hero-Slide1.jpg",
            ImageAlt = "Voter",
            TwitterText = "Get sample ballots, voting information, candidate evaluations and more."
        });
    }
}
