/*
 * Returns share-preview data for the pray-for-leaders page, pairing the SEO title, description and
 * keywords stored under PrayForLeadersPageContent with a fixed hero image, alt text and sign-up
 * tweet text.
 */
using jaldeRia.Client.Components.Act.PrayForLeaders;
using jaldeRia.Shared.Services.Content;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class PrayForLeadersSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    private readonly IApiContentService _apiContentService;

    public PrayForLeadersSocialMediaContentModelMaker(IApiContentService apiContentService)
    {
        _apiContentService = apiContentService;
    }
    public IEnumerable<string> PageRoutes
    {
        // Three aliases, two of them short forms, map to the same preview.
        get => new[] { "/pray-for-leaders", "/pfl", "/act/pfl" };
    }

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // The request sets no culture, so the stored texts are the same for every cultureInfoK.
        var pageContent = await _apiContentService.GetContents<PrayForLeadersPageContent>(new ContentRequest { ComponentK = "PrayForLeadersPageContent" });
        return new SocialMediaContentModel
        {
            Title = pageContent.SeoTitle,
            Description = pageContent.SeoDescription,
            Keywords = pageContent.SeoKeywords,
            Image = "/images/pages/PFL-Hero.jpg",
            ImageAlt = "Pray for Leaders Hero",
            TwitterText = "Sign up for reminders from tordeVik to pray for our nation's leaders!",
        };
    }
}
