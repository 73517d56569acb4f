/*
 * Builds share-preview metadata for issue pages. When the route carries no article key, it returns
 * the page-level SEO texts from the content service with a fixed image and tweet text. Otherwise
 * it loads the issue article and picks the translation that matches the requested culture. The
 * translated title gives the title and keywords, and the start of the translated body gives the
 * description and tweet text. An article without that culture is handed to
 * DefaultSocialMediaContentModelMaker.
 */
using Castle.Core.Internal;
using jaldeRia.Client.Components.Issues;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.IssueArticle;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class IssuesSocialMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    private readonly IIssueArticleService _issueArticleService;
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IApiContentService _apiContentService;

    public IssuesSocialMediaContentModelMaker(IIssueArticleService issueArticleService, IHttpContextAccessor httpContextAccessor, IApiContentService apiContentService)
    {
        _issueArticleService = issueArticleService;
        _httpContextAccessor = httpContextAccessor;
        _apiContentService = apiContentService;
    }

    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/issue", "/issue/{articleK:int=10}" };
    }

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // Yields null when the route has no articleK value, which sends control to the page-level
        // branch below.
        var articleId = routeData.RouteValues["articleK"]?.ToString();

        // Fetched before the branch, but only the page-level result reads it; the request sets no
        // culture, so these texts do not follow cultureInfoK.
        var pageContent = await _apiContentService.GetContents<IssueArticlePageContents>(new ContentRequest { ComponentK = "IssueArticlePageContents" });

        if (articleId.IsNullOrEmpty())
        {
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

        // int.Parse throws FormatException for a non-numeric key; the int constraint on the route
        // template keeps matched keys numeric. resetCache is passed through as ClearCache.
        var issueArticleModel = await _issueArticleService.GetIssueArticleAsync(new GetIssueArticleRequest
        {
            IssueArticleK = int.Parse(articleId),
            ClearCache = resetCache,
        });

        var request = _httpContextAccessor.HttpContext.Request;

        UriBuilder serverUrl = new UriBuilder()
        {
            Scheme = request.Scheme,
            Host = request.Host.Host,
            Port = request.Host.Port ?? (request.Scheme == "https" ? 443 : 80)
        };

        int limit;

        // Falls back to the default content when the article has no translation for the requested
        // culture; the match ignores case.
        var languageIndex = issueArticleModel.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == cultureInfoK.ToLower());
        if (languageIndex is null)
            return await new DefaultSocialMediaContentModelMaker().MakeModel(routeData, cultureInfoK, resetCache);

        // Caps the teaser at 150 characters so Substring never runs past the end of the body: a
        // 400-character body gives 150, a 90-character body gives 90.
        limit = Math.Min(150, languageIndex.TranslationBodyData.Value.Length);

        string socialMediaTeaser = languageIndex.TranslationBodyData.Value.Substring(0, limit);

        return new SocialMediaContentModel
        {
            Title = "priveMex - " + languageIndex.TranslationTitleData.Value + " in the Elections",
            Keywords = $"{languageIndex.TranslationTitleData.Value} candidates stance, {languageIndex.TranslationTitleData.Value} voting guide, {languageIndex.TranslationTitleData.Value} election 2024",
            Description = socialMediaTeaser,
            TwitterText = socialMediaTeaser,
        };
    }

}
