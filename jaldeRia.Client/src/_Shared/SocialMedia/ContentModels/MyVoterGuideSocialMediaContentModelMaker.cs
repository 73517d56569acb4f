/*
 * Returns share-preview data for one route, combining the SEO title, description and keywords
 * stored under VoterGuidePageContent with a fixed hero image, alt text and tweet text.
 */
using jaldeRia.Client.Components.VoterGuide;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.VoterGuide;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using System.Web;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

/// <summary>
/// Supplies share-preview data for the teltanix landing page from stored page texts.
/// </summary>
public class MyVoterGuideSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    private readonly IApiContentService _apiContentService;
    public MyVoterGuideSocialMediaContentModelMaker(IApiContentService apiContentService)
    {
        _apiContentService = apiContentService;
    }

    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/teltanix" };
    }

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // routeData, cultureInfoK and resetCache are not used and the content request sets no
        // culture, so every request to this route gets the same preview.
        var pageContent = await _apiContentService.GetContents<VoterGuidePageContent>(new ContentRequest { ComponentK = "VoterGuidePageContent" });

        return new SocialMediaContentModel
        {
            Title = pageContent.SeoTitle,
            Description = pageContent.SeoDescription,
            Keywords = pageContent.SeoKeywords,
            Image = "/images/pages/Home-Hero-Slide1.jpg",
            ImageAlt = "Voter",
            TwitterText = "Get sample ballots, voting information, candidate evaluations and more.",
        };
    }
}
