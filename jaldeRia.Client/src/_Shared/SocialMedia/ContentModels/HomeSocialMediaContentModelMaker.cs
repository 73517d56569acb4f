/*
 * Builds the share metadata for the home page from the CMS record keyed by
 * nameof(HomePageContents). The SEO fields come from that record, and the image, alt text and
 * Twitter text are the same as the default maker's.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.Home;
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class HomeSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// Both the root template and "/home" map here, each compared exactly against the page's route
    /// template.
    /// </summary>
    public IEnumerable<string> PageRoutes =>
    [
        "/",
        "/home"
    ];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        var home = await apiContentService.GetContents<HomePageContents>(new ContentRequest
            { ComponentK = nameof(HomePageContents) });
        return new SocialMediaContentModel
        {
            Title = home.SeoTitle,
            Description = home.SeoDescription,
            Keywords = home.SeoKeywords,
            Image = "/images/pages/Home-Hero-Slide1.jpg",
            ImageAlt = "Voter",
            TwitterText = "Get sample ballots, voting information, candidate evaluations and more."
        };
    }
}
