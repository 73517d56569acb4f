/*
 * Builds share previews for insights and news pages. A key from articleK or pagename selects an
 * article, fetched in the requested culture, and its matching translation supplies the title and
 * both teasers. The image points at an article-image endpoint on the host that served the request.
 * Without a key, the page-level SEO texts from the content service are returned, and an article
 * lacking the requested culture falls through to DefaultSocialMediaContentModelMaker.
 */
using jaldeRia.Client.Components.VoterInsights.ArticlePage;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.VoterInsights;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Libs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;

namespace jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;

public class VoterInsightsMediaContentModelMaker : IVoterSiteSocialMediaContentModelMaker
{
    private readonly IVoterInsightsService _voterInsightsService;
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IApiContentService _apiContentService;

    public VoterInsightsMediaContentModelMaker(IVoterInsightsService voterInsightsService, IHttpContextAccessor httpContextAccessor, IApiContentService apiContentService)
    {
        _voterInsightsService = voterInsightsService;
        _httpContextAccessor = httpContextAccessor;
        _apiContentService = apiContentService;
    }

    public IEnumerable<string> PageRoutes
    {
        get => new[] { "/insights", "/insights/{articleK:int?}", "/insights/{pagename}", "/news", "/news/{pagename}" };
    }

    public async Task<SocialMediaContentModel> MakeModel(RouteData routeData, string cultureInfoK, bool resetCache = false)
    {
        // Retrieve the articleId from RouteData
        var articleId = routeData.RouteValues.GetValueOrDefault("articleK")?.ToString() ?? routeData.RouteValues.GetValueOrDefault("pagename")?.ToString();

        var pageContent = await _apiContentService.GetContents<ArticlePageContents>(new ContentRequest { ComponentK = "ArticlePageContents" });

        // articleK wins when both values exist, and the key stays a string, so "/insights/42"
        // gives "42" and "/news/election-day" gives "election-day".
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

        // Unlike the issue maker, this request carries the culture, along with resetCache as
        // ClearCache.
        var visModel = await _voterInsightsService.GetArticle(new GetVoterInsightArticleRequest { ArticleId = articleId, ClearCache = resetCache, CultureInfoK = cultureInfoK });

        var request = _httpContextAccessor.HttpContext.Request;

        // When the Host header has no port, 443 is assumed for https and 80 otherwise; a Uri
        // leaves a default port out of its text, so a standard port does not appear in the image
        // URL.
        UriBuilder serverUrl = new UriBuilder()
        {
            Scheme = request.Scheme,
            Host = request.Host.Host,
            Port = request.Host.Port ?? (request.Scheme == "https" ? 443 : 80)
        };

        // Falls back to the default content when the article has no translation for the requested
        // culture; the match ignores case.
        var translation = visModel.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == cultureInfoK.ToLower());
        if (translation is null)
            return await new DefaultSocialMediaContentModelMaker().MakeModel(routeData, cultureInfoK, resetCache);

        // The base URL's trailing slash is trimmed before "/api/article-image/" is appended, and
        // the v query value follows the hash code of Lib.ProgVersion; Keywords is left empty.
        return new SocialMediaContentModel
        {
            Title = translation.TranslationTitleData.Value,
            Keywords = "",
            Description = translation.TranslationSocialMediaTeaserData.Value,
            Image = $"{serverUrl.Uri.ToString().TrimEnd('/')}/api/article-image/{articleId}.jpg?v={Lib.ProgVersion.GetHashCode()}",
            ImageAlt = $"{translation.TranslationTitleData.Value} Hero",
            TwitterText = translation.TranslationTwitterTeaserData.Value,
        };
    }
}
