/*
 * Renders a voter-insights section: a heading linked to `/insights`, followed by a carousel of
 * article tiles. `_getVoterInsightsRequest` describes the fetch, and `ArticlesView` receives the
 * resulting page of articles. `ArticlesView` emits the carousel twice, once per screen-size range.
 * `MudHidden` shows only the copy that matches the current breakpoint, so each size gets its own
 * tile dimensions.
 */
using IVG.Data.Models;
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.Carousel;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Services.VoterInsights;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.VoterInsightsCarousel;

public partial class VoterInsightsCarousel : IVG_ComponentBase
{
    [Parameter]
    public required string Title { get; set; }

    [Parameter]
    public required string CallToActionText { get; set; }

    /// <summary>
    /// Rebuilt on every read, asking for up to 10 articles, featured ones included, in the culture
    /// held by `AppState.MrCulture`.
    /// </summary>
    private GetVoterInsightsRequest _getVoterInsightsRequest => new()
    {
        IncludeFeatured = true,
        PageSize = 10,
        CultureInfoK = AppState.MrCulture,
    };

    private RenderFragment ArticlesView(PagedResults<ArticleLiteModel> context) => builder =>
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, nameof(MudStack.AlignItems), (AlignItems?)AlignItems.Center);
        builder.AddComponentParameter(2, nameof(MudStack.Spacing), 0);
        builder.AddComponentParameter(3, nameof(MudStack.ChildContent), (RenderFragment)(stack =>
        {
            // The anchor wraps the whole heading banner, so the title itself is the link to
            // `/insights`.
            stack.OpenElement(0, "a");
            stack.AddAttribute(1, "href", "/insights");
            stack.OpenComponent<PageHeadingBanner>(2);
            stack.AddComponentParameter(3, nameof(PageHeadingBanner.Title), Title);
            stack.AddComponentParameter(4, nameof(PageHeadingBanner.ContainerClass), "pb-3");
            stack.CloseComponent();
            stack.CloseElement();

            // The arguments are height then width. Medium-and-up screens get 425×293 tiles and
            // small-and-down get 340×234, both taller than wide.
            stack.AddContent(5, ArticleCarousel(context, Breakpoint.MdAndUp, 425, 293));
            stack.AddContent(6, ArticleCarousel(context, Breakpoint.SmAndDown, 340, 234));
        }));
        builder.CloseComponent();
    };

    private RenderFragment ArticleCarousel(PagedResults<ArticleLiteModel> context, Breakpoint breakpoint, int height, int width) => builder =>
    {
        // With `Invert` set to true, `MudHidden` shows its content only within the given
        // breakpoint. The two calls from `ArticlesView` therefore never display together.
        builder.OpenComponent<MudHidden>(0);
        builder.AddComponentParameter(1, nameof(MudHidden.Breakpoint), breakpoint);
        builder.AddComponentParameter(2, nameof(MudHidden.Invert), true);
        builder.AddComponentParameter(3, nameof(MudHidden.ChildContent), (RenderFragment)(hidden =>
        {
            hidden.OpenComponent<Carousel.Carousel>(0);
            hidden.AddComponentParameter(1, "ChildContent", (RenderFragment)(carousel =>
            {
                // Articles appear in the order the paged result returns them, with no sorting
                // here. An empty `Results` list leaves the carousel with no slides.
                foreach (var article in context.Results)
                {
                    carousel.OpenComponent<CarouselItem>(0);
                    carousel.AddComponentParameter(1, "ChildContent", (RenderFragment)(slide =>
                    {
                        slide.OpenComponent<ImageButtonCard>(0);
                        slide.AddComponentParameter(1, nameof(ImageButtonCard.ImageUrl), article.CarouselTileImageURL);
                        // Each tile links to the article's own route, built from its `ArticleK`.
                        slide.AddComponentParameter(2, nameof(ImageButtonCard.LinkUrl), PageRoute.VoterInsightsArticleRoute(article.ArticleK));
                        slide.AddComponentParameter(3, nameof(ImageButtonCard.Height), (int?)height);
                        slide.AddComponentParameter(4, nameof(ImageButtonCard.Width), (int?)width);
                        // The tile title is resolved for the same culture used in the request, so
                        // titles match the fetched language.
                        slide.AddComponentParameter(5, nameof(ImageButtonCard.Title), article.Title(AppState.MrCulture));
                        slide.AddComponentParameter(6, nameof(ImageButtonCard.ActionText), CallToActionText);
                        slide.CloseComponent();
                    }));
                    carousel.CloseComponent();
                }
            }));
            hidden.CloseComponent();
        }));
        builder.CloseComponent();
    };
}
