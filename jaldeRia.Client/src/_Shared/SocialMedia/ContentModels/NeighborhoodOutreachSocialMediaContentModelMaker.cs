/*
 * Returns share-preview data for the neighborhood outreach page: title, description and keywords
 * come from the NeighborhoodOutreachPageContent entry of the content service, while the hero
 * image, alt text and tweet text are fixed.
 */
using jaldeRia.Client.Components.Act.NeighborhoodOutreach;
using jaldeRia.Shared.Services.Content;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class NeighborhoodOutreachSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    private readonly IApiContentService _apiContentService;

    public NeighborhoodOutreachSocialMediaContentModelMaker(IApiContentService apiContentService)
    {
        _apiContentService = apiContentService;
    }

    public IEnumerable<string> PageRoutes
    {
        // Three route aliases share one preview, so a page reached through any of them is
        // described the same way.
        get => new[] { "/neighborhood-outreach", "/act/neighborhood-outreach", "/act/neighborhood" };
    }

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // No culture or cache flag is passed, so the texts do not vary with cultureInfoK or
        // resetCache.
        var pageContent = await _apiContentService.GetContents<NeighborhoodOutreachPageContent>(new ContentRequest { ComponentK = "NeighborhoodOutreachPageContent" });
        return new SocialMediaContentModel
        {
            Title = pageContent.SeoTitle,
            Description = pageContent.SeoDescription,
            Keywords = pageContent.SeoKeywords,
            Image = "/images/act/NeighborhoodHero.jpg",
            ImageAlt = "Neighborhood Outreach Hero",
            TwitterText = "tordeVik gives you the resources to help spread the truth and equip people to vote wisely and to stand up for Biblical values in your neighborhood.",
        };
    }
}
