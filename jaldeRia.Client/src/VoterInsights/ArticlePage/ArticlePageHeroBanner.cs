/*
 * Renders the top of an article page through SharedHeroBanner: a hero image, the article title for
 * AppState.MrCulture, and a centered byline below it. GetHeroUrl supplies the image and falls back
 * to a fixed generic picture when the article's URL is blank.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Libs;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterInsights.ArticlePage;

public class ArticlePageHeroBanner : IVG_ComponentBase
{
    [Parameter] public required ArticleModel Article { get; set; }
    /// <summary>
    /// Formats a date for AppState.MrCulture through FormatUtil.CultureFormatDate.
    /// </summary>
    private string FormatDate(DateTime articlePublicationDate)
    {
        return FormatUtil.CultureFormatDate(articlePublicationDate, AppState.MrCulture);
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SharedHeroBanner>(0);
        __builder.AddComponentParameter(1, "ImgSrc", GetHeroUrl());
        __builder.AddComponentParameter(2, "Title", Article.Title(AppState.MrCulture));
        __builder.AddAttribute(3, "SubSection", (RenderFragment)(subSectionBuilder =>
        {
            subSectionBuilder.OpenComponent<MudText>(4);
            subSectionBuilder.AddComponentParameter(5, "Typo", Typo.body1);
            subSectionBuilder.AddComponentParameter(6, "Align", Align.Center);
            subSectionBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(8, Article.BylineName);
            }));
            subSectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    private string GetHeroUrl()
    {
        // Trimming first makes a whitespace-only URL count as empty, so "  " selects the generic
        // image. A non-blank URL such as " /a.jpg " is returned untrimmed.
        if (Article.HeroImageURL.Trim().IsNullOrEmpty())
        {
            return "/images/insights/1-generichero.jpg";
        }
        
        return Article.HeroImageURL;
    }
}
