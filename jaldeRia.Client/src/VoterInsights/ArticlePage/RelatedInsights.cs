/*
 * Shows a heading, a list of articles that share the given tags, and a button to the insights
 * index. The query request is built from the parameters and the culture. The Fetch component calls
 * ApiVoterInsightsService.QueryArticles with it and hands the paged results to ArticlesList after
 * dropping the current article. PageSize asks for one more than DisplayCount, so removing the
 * current article still leaves enough items. For example, DisplayCount 3 gives PageSize 4; if the
 * current article is among the four, three remain, and if it is not, Take cuts the list to three.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Libs;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.VoterInsights;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterInsights.ArticlePage;

/// <summary>
/// Lists up to DisplayCount articles that share tags with the current one, followed by a button
/// linking to the full index.
/// </summary>
public class RelatedInsights : IVG_ComponentBase
{
    /// <summary>
    /// Sent as the query's tag filter. ArticlePage fills it from the current article's tag links.
    /// </summary>
    [Parameter] public required IEnumerable<int> ArticleTagKs       { get; set; }
    /// <summary>
    /// Despite the name, this is compared with each result's ArticleK in OkView, and ArticlePage
    /// passes the current article's key.
    /// </summary>
    [Parameter] public required int              ExcludeArticleTagK { get; set; }
    [Parameter] public required string           ReadMoreLinkText   { get; set; }
    [Parameter] public required string           HeadingText        { get; set; }
    [Parameter] public required string           SeeAllInsightsText { get; set; }
    /// <summary>
    /// Copied straight into the request. ArticlePage sets it from the current article's IsFeatured
    /// flag.
    /// </summary>
    [Parameter] public required bool             IncludeFeatured    { get; set; }
    [Parameter] public required int              DisplayCount       { get; set; } = 3;

    /// <summary>
    /// The request is rebuilt on every read, so it always reflects the current parameters and
    /// culture.
    /// </summary>
    private GetVoterInsightsRequest _getVoterInsightsRequest => new GetVoterInsightsRequest()
    {
        IncludeFeatured = IncludeFeatured,
        ArticleTagKs = ArticleTagKs,
        PageSize = DisplayCount + 1,
        CultureInfoK = AppState.MrCulture,
    };

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The outer div wraps the heading, the list, the spacing and the button, and it is closed
        // at the very end.
        __builder.OpenElement(0, "div");

        __builder.OpenComponent<MudText>(1);
        __builder.AddComponentParameter(2, "Align", Align.Center);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(headingBuilder =>
        {
            headingBuilder.OpenElement(4, "strong");
            headingBuilder.AddContent(5, HeadingText.AsMarkupString());
            headingBuilder.CloseElement();
        }));
        __builder.CloseComponent();

        __builder.OpenComponent<MudContainer>(7);
        __builder.AddComponentParameter(8, "MaxWidth", MaxWidth.False);
        __builder.AddAttribute(9, "ChildContent", (RenderFragment)(containerBuilder =>
        {
            // Fetch takes the request as Args and QueryArticles as FetchFunc. OkView renders only
            // with the results it returns.
            containerBuilder.OpenComponent<Fetch<PagedResults<ArticleLiteModel>, GetVoterInsightsRequest>>(10);
            containerBuilder.AddComponentParameter(11, "Args", _getVoterInsightsRequest);
            containerBuilder.AddComponentParameter(11, "FetchFunc", new Func<GetVoterInsightsRequest, Task<PagedResults<ArticleLiteModel>>>(ApiVoterInsightsService.QueryArticles));
            containerBuilder.AddAttribute(12, "OkView", (RenderFragment<PagedResults<ArticleLiteModel>>)(context => listBuilder =>
            {
                listBuilder.OpenComponent<ArticlesList>(13);
                // Removing the current article and then taking DisplayCount keeps the list at that
                // size whether or not the current article was among the results.
                listBuilder.AddComponentParameter(14, "Articles", context.Results
                                                                      .Where(a => a.ArticleK != ExcludeArticleTagK)
                                                                      .Take(DisplayCount));
                // Each listed article shows this text as its link.
                listBuilder.AddComponentParameter(15, "LinkText", ReadMoreLinkText);
                listBuilder.CloseComponent();
            }));
            containerBuilder.CloseComponent();
        }));
        __builder.CloseComponent();

        // The spacing is a fixed markup literal and is not escaped.
        __builder.AddMarkupContent(16, "<br>\r\n<br>\r\n");

        __builder.OpenElement(17, "div");
        __builder.AddAttribute(18, "class", "d-flex justify-center");
        __builder.OpenComponent<MudButton>(19);
        // The Href makes the button a link to the default insights index route rather than an
        // action.
        __builder.AddComponentParameter(20, "Href", Routes.VoterInsightsIndexDefault);
        __builder.AddComponentParameter(21, "Variant", Variant.Filled);
        __builder.AddComponentParameter(22, "Color", Color.Primary);
        __builder.AddAttribute(23, "ChildContent", (RenderFragment)(buttonBuilder =>
        {
            buttonBuilder.AddContent(24, SeeAllInsightsText.AsMarkupString());
        }));
        __builder.CloseComponent();
        __builder.CloseElement();

        __builder.CloseElement();
    }
}
