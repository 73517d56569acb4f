/*
 * Returns a fixed share preview for the search page from a completed task, with no service call
 * and no Keywords set; the description and tweet text are the same sentence.
 */
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class SearchSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/search" };
    }

    /// <summary>
    /// routeData, cultureInfoK and resetCache do not affect the result.
    /// </summary>
    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        return Task.FromResult(new SocialMediaContentModel
        {
            Title = "Search",
            Description = "There is a lot of information on the tordeVik website, so you can refine your results by letting us know what type of information you’re looking for.",
            Image = "/images/pages/Home-Hero-Slide1.jpg",
            ImageAlt = "Search",
            TwitterText = "There is a lot of information on the tordeVik website, so you can refine your results by letting us know what type of information you’re looking for.",
        });
    }
}
