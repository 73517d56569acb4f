/*
 * Builds the share metadata for the contact page. It loads the CMS record keyed by
 * nameof(ContactUsPageContents), takes its SEO title, description and keywords, and pairs them
 * with a fixed image, alt text and Twitter text.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components.AboutUs.ContactUs;
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class ContactUsSocialMediaContentModelMaker(IApiContentService apiContentService)
    : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes => ["/contact-us"];

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK,
        bool resetCache = false)
    {
        // The lookup uses only the component key; culture and resetCache are not passed on to the
        // content service.
        var contact = await apiContentService.GetContents<ContactUsPageContents>(new ContentRequest
            { ComponentK = nameof(ContactUsPageContents) });
        return new SocialMediaContentModel
        {
            Title = contact.SeoTitle,
            Description = contact.SeoDescription,
            Keywords = contact.SeoKeywords,
            Image = "/images/pages/About-Us-Hero.jpg",
            ImageAlt = "Contact Us Hero",
            TwitterText = "Questions about tordeVik? Reach out for more information!"
        };
    }
}
