/*
 * Builds the share metadata for the become-a-panelist page from the CMS record keyed by
 * nameof(BecomePanelistPageContent). The SEO title, description and keywords come from that
 * record, and the image, alt text and Twitter text are fixed.
 */
using Microsoft.AspNetCore.Components;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.Act.BecomePanelist;
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class BecomePanelistSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// Three templates lead here. The head component picks this maker when any one of them equals
    /// the page's route template exactly, so every alias page shares the same metadata.
    /// </summary>
    public IEnumerable<string> PageRoutes =>
    [
        "/become-panelist",
        "/act/become-panelist",
        "/act/panelist"
    ];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        var bp = await apiContentService.GetContents<BecomePanelistPageContent>(new ContentRequest
            { ComponentK = nameof(BecomePanelistPageContent) });
        return new SocialMediaContentModel
        {
            Title = bp.SeoTitle,
            Description = bp.SeoDescription,
            Keywords = bp.SeoKeywords,
            Image = "/images/act/Become-Panelist-Hero.jpg",
            ImageAlt = "Become a Panelist Hero",
            TwitterText =
                "Join the tordeVik team to help spread the truth and equip people to vote wisely and to stand up for Biblical values."
        };
    }
}
