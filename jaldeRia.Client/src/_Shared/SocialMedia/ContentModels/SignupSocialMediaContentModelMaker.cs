/*
 * Returns a fixed share preview for the sign-up page from a completed task, with no service call;
 * Keywords stays unassigned, and the tweet text differs from the description only by naming the
 * site.
 */
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class SignupSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/signup" };
    }

    /// <summary>
    /// The parameters are ignored, so every culture gets these same English texts.
    /// </summary>
    public Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        return Task.FromResult(new SocialMediaContentModel
        {
            Title = "priveMex - Join Us!",
            Description = "Get news, reminders, voting dates, and resources delivered straight to your inbox so you can impact elections more than ever.",
            Image = "/images/about/Sign-up-for-social-media.jpg",
            ImageAlt = "Sign Up Hero",
            TwitterText = "Get news, reminders, voting dates, and resources from tordeVik delivered straight to your inbox so you can impact elections more than ever.",
        });
    }
}
