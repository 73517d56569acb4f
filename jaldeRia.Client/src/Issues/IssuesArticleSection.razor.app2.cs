/*
 * Renders the issue article page from state held in this component's other partial part:
 * `OnParametersSetAsync` and `LoadArticles` set the loading and error flags, the selected article,
 * its language and the navigation options, and this render reads them. The content is wrapped in
 * an error boundary. It shows one of four views: a loading view, an error view, a loading view
 * again while no article is selected, or the full article. The full article is made of a visit
 * logger, a hero banner, a prev/next buttons banner, the article body and a refresh overlay.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.IssueArticle;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.Issues;

public partial class IssuesArticleSection : IVG_ComponentBase
{
    /// <summary>
    /// Blazor diffs renders by these sequence numbers, so each literal must stay fixed and unique
    /// for its position in the tree.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The error boundary catches exceptions thrown while rendering the content below, so a
        // failing child shows the boundary's error view instead of breaking the whole page.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.ErrorBoundary>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
        {
            // Order matters here. `LoadArticles` sets `_isInitiallyLoading` back to false only
            // after it may have set `_hasError`, so the spinner wins while loading is under way
            // and the error view wins afterwards.
            if (this._isInitiallyLoading)
            {
                __builder2.OpenComponent<global::MudBlazor.MudStack>(2);
                __builder2.AddComponentParameter(3, "style", "height: 500px");
                __builder2.AddComponentParameter(4, "Justify", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Justify?>(((global::MudBlazor.Justify?)(global::MudBlazor.Justify.Center))));
                __builder2.AddAttribute(5, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.DefaultLoadingView>(6);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            else if (this._hasError)
            {
                __builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.DefaultErrorView>(7);
                __builder2.AddComponentParameter(8, "Height", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(((int?)(500))));
                __builder2.AddComponentParameter(9, "Message", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this.AppState.CommonPageContents.DefaultGenericErrorMessage));
                __builder2.CloseComponent();
            }
            else if (_selectedArticle is null)
            {
                __builder2.OpenComponent<global::MudBlazor.MudStack>(10);
                __builder2.AddComponentParameter(11, "style", "height: 500px");
                __builder2.AddComponentParameter(12, "Justify", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Justify?>(((global::MudBlazor.Justify?)(global::MudBlazor.Justify.Center))));
                __builder2.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.DefaultLoadingView>(14);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            else
            {
                __builder2.OpenElement(15, "div");
                // The relative position anchors the absolutely positioned overlay below, so it
                // covers only this div rather than the page.
                __builder2.AddAttribute(16, "Style", "width: 100%; position: relative; margin: 0");
                __builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.LogVisit>(17);
                __builder2.AddComponentParameter(18, "WebPageK", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IVG.Data.Libs.DbEnums.WebPage>(((IVG.Data.Libs.DbEnums.WebPage)(WebPage.IssueArticle))));
                // This passes the requested `articleK`, not the key of `_selectedArticle`.
                // `_selectedArticle` falls back to the first article when no key matches.
                __builder2.AddComponentParameter(19, "ArticleK", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(((int?)(articleK))));
                // `_currentLanguage` is the Spanish language when `MrCulture` equals "es-US"
                // ignoring case, and English otherwise. For example, "ES-us" gives the Spanish
                // title here and in the hero banner.
                __builder2.AddComponentParameter(20, "ExtraInformation", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._currentLanguage.TranslationTitleData.Value));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(21, "\r\n\r\n                ");
                __builder2.OpenComponent<global::jaldeRia.Client.Components.Issues.IssueArticleHeroBanner>(22);
                __builder2.AddComponentParameter(23, "ImgSrc", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._selectedArticle.HeroImageURL));
                // `PageContents` is a required parameter, but the null-conditional access passes
                // null instead of throwing if it was set to null.
                __builder2.AddComponentParameter(24, "Understanding", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this.PageContents?.Understanding));
                __builder2.AddComponentParameter(25, "Topic", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._currentLanguage.TranslationTitleData.Value));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(26, "\r\n\r\n                <br>\r\n\r\n                ");
                __builder2.OpenComponent<global::jaldeRia.Client.Components.Issues.IssueArticleButtonsBanner>(27);
                __builder2.AddComponentParameter(28, "SelectedArticleId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(this.articleK));
                __builder2.AddComponentParameter(29, "ChooseIssueSubtitle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this.PageContents?.ChooseIssueSubtitle));
                // `_articleOptions` is declared with lowercase tuple element names. Tuple names do
                // not affect type identity, so it converts to this parameter type as is.
                __builder2.AddComponentParameter(30, "ArticleOptions", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<(System.Int32 ArticleK, System.String ArticleTitle)>>(this._articleOptions));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(31, "\r\n\r\n                <br>\r\n\r\n                ");
                __builder2.OpenComponent<global::jaldeRia.Client.Components.Issues.IssueArticleBanner>(32);
                __builder2.AddComponentParameter(33, "Article", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IVG.Data.Models.VG.IssueArticleModel>(this._selectedArticle));
                __builder2.AddComponentParameter(34, "PageContents", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::jaldeRia.Client.Components.Issues.IssueArticlePageContents>(this.PageContents));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(35, "\r\n\r\n                ");
                __builder2.OpenComponent<global::MudBlazor.MudOverlay>(36);
                // The overlay shows a progress spinner over the already rendered article whenever
                // `_isRefreshing` is true.
                __builder2.AddComponentParameter(37, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(this._isRefreshing));
                __builder2.AddComponentParameter(38, "DarkBackground", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder2.AddComponentParameter(39, "Absolute", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder2.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<global::MudBlazor.MudProgressCircular>(41);
                    __builder3.AddComponentParameter(42, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(((global::MudBlazor.Color)(global::MudBlazor.Color.Secondary))));
                    __builder3.AddComponentParameter(43, "Indeterminate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
        }
        ));
        // `ErrorContent` receives the exception caught by the boundary and hands it to the error
        // view together with a fixed message.
        __builder.AddAttribute(44, "ErrorContent", (Microsoft.AspNetCore.Components.RenderFragment<System.Exception>)((System.Exception ErrorContext) => (__builder2) => {
    __builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.DefaultErrorView>(45);
    __builder2.AddComponentParameter(46, "Exception", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Exception>(ErrorContext));
    __builder2.AddComponentParameter(47, "Message", "Error in Issue Article");
    __builder2.CloseComponent();
}
));
        __builder.CloseComponent();
    }
}
