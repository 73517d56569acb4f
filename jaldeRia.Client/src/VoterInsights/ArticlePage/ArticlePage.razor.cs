/*
 * Shows one voter-insight article, found by a numeric key or by a page name under the insights and
 * news routes. When parameters arrive, OnParametersSetAsync turns them into one string key and
 * builds a GetVoterInsightArticleRequest only when that key changes. BuildRenderTree hands the
 * request to a Fetch component, which calls GetInsightArticle. Once an ArticleModel comes back,
 * the page renders its title, a visit log, the hero banner and the body, then a second fetch of
 * page texts that feeds the donation banner and a related-insights list.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.VoterInsights;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterInsights.ArticlePage;

[Route("/insights/{articleK:int?}")]
[Route("/insights/{pagename}")]
[Route("/news/{pagename}")]
public class ArticlePage : IVG_ComponentBase
{
    private GetVoterInsightArticleRequest? _request;

    [Parameter] public int?    articleK  { get; set; }
    [Parameter] public string? pagename { get; set; }

    /// <summary>
    /// The numeric key wins over the page name. articleK 42 gives "42" whatever pagename holds. A
    /// null articleK with pagename "some-slug" gives "some-slug". Neither gives an empty string,
    /// which is still passed on as the ArticleId.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        var key = articleK.HasValue ? articleK.ToString() : pagename ?? "";
        // Parameters can be set again on any parent re-render, and returning here keeps the
        // existing request object. A change of AppState.MrCulture or ClearCache alone, with the
        // same key, therefore builds no new request.
        if (_key == key)
        {
            return;
        }

        _key = key;
        _request = new GetVoterInsightArticleRequest
        {
            ArticleId   = key,
            CultureInfoK = AppState.MrCulture,
            ClearCache = AppStateProvider.ClearCache,
        };
    }

    /// <summary>
    /// Starts as "not set" so that the first key differing from that text builds a request. After
    /// that it holds the key behind _request.
    /// </summary>
    private string _key = "not set";

    /// <summary>
    /// The render tree is built by hand. The integer on each call is a sequence number that Blazor
    /// uses to diff renders, so each call site keeps its own fixed literal, and new calls need
    /// numbers not already used in this method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Fetch<ArticleModel, GetVoterInsightArticleRequest>>(0);
        // The key is the request serialized to compact JSON. A request with different field values
        // gives a different key, and Blazor then discards the old Fetch instance and creates a new
        // one instead of passing it new parameters. An equal request keeps the same instance.
        __builder.SetKey(_request.ToJson(Newtonsoft.Json.ReferenceLoopHandling.Error, Newtonsoft.Json.Formatting.None));
        __builder.AddComponentParameter(1, "Args", _request);
        __builder.AddComponentParameter(2, "FetchFunc", new Func<GetVoterInsightArticleRequest, Task<ArticleModel>>(GetInsightArticle));
        // Receives the fetched article. The page title, the visit log's ExtraInformation and the
        // hero banner all use the article's title for AppState.MrCulture.
        __builder.AddAttribute(3, "OkView", (RenderFragment<ArticleModel>)(article => articleBuilder =>
        {
            articleBuilder.OpenComponent<PageTitle>(4);
            articleBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(6, "iVG - ");
                titleBuilder.AddContent(7, article.Title(AppState.MrCulture));
            }));
            articleBuilder.CloseComponent();

            articleBuilder.OpenComponent<LogVisit>(9);
            articleBuilder.AddComponentParameter(10, "WebPageK", WebPage.VoterInsightsArticle);
            articleBuilder.AddComponentParameter(11, "ArticleK", (int?)article.ArticleK);
            articleBuilder.AddComponentParameter(12, "ExtraInformation", article.Title(AppState.MrCulture));
            articleBuilder.CloseComponent();

            articleBuilder.OpenComponent<ArticlePageHeroBanner>(14);
            articleBuilder.AddComponentParameter(15, "Article", article);
            articleBuilder.CloseComponent();

            articleBuilder.OpenComponent<MudContainer>(17);
            articleBuilder.AddComponentParameter(18, "MaxWidth", MaxWidth.Large);
            articleBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(containerBuilder =>
            {
                containerBuilder.AddMarkupContent(20, "<br>");
                containerBuilder.OpenComponent<ArticleContents>(21);
                containerBuilder.AddComponentParameter(22, "Article", article);
                containerBuilder.CloseComponent();
                containerBuilder.AddMarkupContent(23, "<br>");

                // Loads the localized texts registered under "ArticlePageContents", the same value
                // as ArticlePageContents.Id. Each text is read with ?., so if the contents object
                // is null the banner and list receive null instead of text.
                containerBuilder.OpenComponent<FetchContent<ArticlePageContents>>(24);
                containerBuilder.AddComponentParameter(25, "ComponentK", "ArticlePageContents");
                containerBuilder.AddAttribute(26, "OkView", (RenderFragment<ArticlePageContents>)(contentContext => contentBuilder =>
                {
                    contentBuilder.OpenComponent<ArticleDonationBanner>(27);
                    contentBuilder.AddComponentParameter(28, "LeadText", contentContext?.DonationBannerLead);
                    contentBuilder.AddComponentParameter(29, "CallToActionText", contentContext?.DonationBannerCallToAction);
                    contentBuilder.AddComponentParameter(30, "ButtonText", contentContext?.DonationBannerButton);
                    contentBuilder.CloseComponent();

                    contentBuilder.OpenComponent<MudStack>(32);
                    contentBuilder.AddComponentParameter(33, "AlignItems", (AlignItems?)AlignItems.Center);
                    contentBuilder.AddComponentParameter(34, "Class", "my-8");
                    contentBuilder.AddComponentParameter(35, "Spacing", 8);
                    contentBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(stackBuilder =>
                    {
                        stackBuilder.OpenComponent<RelatedInsights>(37);
                        stackBuilder.AddComponentParameter(38, "HeadingText", contentContext?.RelatedInsightsHeading);
                        stackBuilder.AddComponentParameter(39, "SeeAllInsightsText", contentContext?.SeeAllInsights);
                        stackBuilder.AddComponentParameter(40, "ReadMoreLinkText", contentContext?.ReadMoreLink);
                        // The current article's ArticleK is passed as ExcludeArticleTagK,
                        // alongside its tag keys, a DisplayCount of 3 and IncludeFeatured copied
                        // from IsFeatured. The Select is passed unevaluated, so ArticleTagLinks is
                        // read whenever RelatedInsights enumerates it.
                        stackBuilder.AddComponentParameter(41, "ExcludeArticleTagK", article.ArticleK);
                        stackBuilder.AddComponentParameter(42, "DisplayCount", 3);
                        stackBuilder.AddComponentParameter(43, "IncludeFeatured", article.IsFeatured);
                        stackBuilder.AddComponentParameter(44, "ArticleTagKs", article.ArticleTagLinks.Select(t => t.ArticleTagK));
                        stackBuilder.CloseComponent();
                    }));
                    contentBuilder.CloseComponent();
                }));
                containerBuilder.AddAttribute(45, "LoadingView", (RenderFragment)(loadingBuilder =>
                {
                    loadingBuilder.OpenComponent<DefaultLoadingView>(46);
                    loadingBuilder.AddComponentParameter(47, "Height", (int?)500);
                    loadingBuilder.CloseComponent();
                }));
                containerBuilder.CloseComponent();
            }));
            articleBuilder.CloseComponent();
        }));
        // Loading placeholder for the article fetch, at height 500, matching the one used for the
        // page texts.
        __builder.AddAttribute(48, "LoadingView", (RenderFragment)(loadingBuilder =>
        {
            loadingBuilder.OpenComponent<DefaultLoadingView>(49);
            loadingBuilder.AddComponentParameter(50, "Height", (int?)500);
            loadingBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Target of FetchFunc. A null request yields a null article without calling the service;
    /// otherwise the request goes to ApiVoterInsightsService.GetArticle unchanged.
    /// </summary>
    private async Task<ArticleModel?> GetInsightArticle(GetVoterInsightArticleRequest? request)
    {
        if (request is null) return null;
        return await ApiVoterInsightsService.GetArticle(request);
    }
}
