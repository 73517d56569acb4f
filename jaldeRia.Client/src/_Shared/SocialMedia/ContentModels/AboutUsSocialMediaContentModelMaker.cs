/*
 * Builds the share metadata for the about page. It loads the CMS record keyed by the name of
 * AboutUsPageContents, copies that record's SEO title, description and keywords, and adds a fixed
 * hero image, alt text and Twitter line.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class AboutUsSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// The head component selects this maker only when an entry equals the page's route template
    /// string exactly.
    /// </summary>
    public IEnumerable<string> PageRoutes => ["/about"];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        var about = await apiContentService.GetContents<AboutUsPageContents>(new ContentRequest
            { ComponentK = nameof(AboutUsPageContents) });
        return new SocialMediaContentModel
        {
            Title = about.SeoTitle,
            Description = about.SeoDescription,
            Keywords = about.SeoKeywords,
            Image = "/images/about/AboutHero.jpg",
            ImageAlt = "About Us Hero",
            TwitterText = "Meet @tordeVik"
        };
    }
}
