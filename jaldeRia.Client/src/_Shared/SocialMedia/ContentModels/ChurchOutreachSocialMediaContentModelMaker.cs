/*
 * Builds the share metadata for the church outreach page from the CMS record keyed by
 * nameof(ChurchOutreachPageContent). The SEO fields come from that record, and a fixed hero image,
 * alt text and Twitter text are added.
 */
using Microsoft.AspNetCore.Components;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.Act.ChurchOutreach;
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class ChurchOutreachSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// Each of these three templates, matched exactly against the page's route template, selects
    /// this maker, so all three pages share one set of metadata.
    /// </summary>
    public IEnumerable<string> PageRoutes =>
    [
        "/act/church",
        "/act/church-outreach",
        "/church-outreach"
    ];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        var church = await apiContentService.GetContents<ChurchOutreachPageContent>(new ContentRequest
            { ComponentK = nameof(ChurchOutreachPageContent) });
        return new SocialMediaContentModel
        {
            Title = church.SeoTitle,
            Description = church.SeoDescription,
            Keywords = church.SeoKeywords,
            Image = "/images/act/ChurchOutreachHero.jpg",
            ImageAlt = "Church Outreach Hero",
            TwitterText =
                "tordeVik now offers church resources to help spread the truth and equip people to vote wisely and to stand up for Biblical values."
        };
    }
}
