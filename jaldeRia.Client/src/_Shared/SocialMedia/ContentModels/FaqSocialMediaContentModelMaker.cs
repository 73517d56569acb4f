/*
 * Builds the share metadata for the FAQ page from the CMS record keyed by nameof(FaqPageContents).
 * The SEO title, description and keywords come from that record, and the image, alt text and
 * Twitter text are fixed.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.FAQ;
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class FaqSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    /// <summary>
    /// The candidate evaluations route shares the FAQ page's metadata.
    /// </summary>
    public IEnumerable<string> PageRoutes =>
    [
        "/faq",
        "/candidate-evaluations"
    ];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        var faq = await apiContentService.GetContents<FaqPageContents>(new ContentRequest
            { ComponentK = nameof(FaqPageContents) });
        return new SocialMediaContentModel
        {
            Title = faq.SeoTitle,
            Description = faq.SeoDescription,
            Keywords = faq.SeoKeywords,
            Image = "/images/about/FAQ-for-social-media.jpg",
            ImageAlt = "FAQs Hero",
            TwitterText = "Get answers to the most frequently asked questions about tordeVik!"
        };
    }
}
