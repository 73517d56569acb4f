using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.IssueArticle;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.IssuesCarousel;

/// <summary>
/// A heading linking to the issues page above a carousel with one card per issue article; each
/// card opens that issue.
/// </summary>
public partial class IssuesCarousel : IVG_ComponentBase
{
    [Parameter]
    public required string Title { get; set; }

    [Parameter]
    public required string CallToActionText { get; set; }

    /// <summary>
    /// Built anew on each read, so it carries the current cache setting.
    /// </summary>
    private GetIssueArticleRequest _getRequest => new()
    {
        ClearCache = AppStateProvider.ClearCache
    };

    /// <summary>
    /// The article title in the current culture: es-US (ignoring case) gets the Spanish text, any
    /// other culture the English text, as on the issue page.
    /// </summary>
    private string ArticleTitle(IssueArticleModel article)
    {
        var language = AppState.MrCulture.ToLower() == "es-US".ToLower()
            ? article.SpanishLanguage
            : article.EnglishLanguage;

        return language.TranslationTitleData.Value;
    }
}
