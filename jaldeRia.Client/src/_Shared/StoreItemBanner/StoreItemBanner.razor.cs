/*
 * Builds the store-item banner's markup in code rather than Razor. The render fragments here are
 * handed to a loader that is not part of this file: `_getRequest` describes what to fetch,
 * `_loadingView` fills the wait, and `StoreItemsView` receives the fetched items. `StoreItemsView`
 * centres a carousel whose slides are image cards, sorted by `SortOrder`. Each card shows the
 * item's own text above the shared call-to-action text. Render-tree sequence numbers restart
 * inside each nested fragment because each fragment has its own builder.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.Carousel;
using jaldeRia.Shared.Services.StoreItem;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.StoreItemBanner;
public partial class StoreItemsBanner : IVG_ComponentBase
{
    [Parameter]
    public required string CallToActionText { get; init; }

    /// <summary>
    /// An expression-bodied property, so every read returns a new request object with `StoreItemK`
    /// left null.
    /// </summary>
    private GetStoreItemRequest _getRequest => new()
    {
        StoreItemK = null
    };

    /// <summary>
    /// Static because it captures no instance state; one delegate serves every banner and always
    /// renders a 300-pixel-high loading view.
    /// </summary>
    private static readonly RenderFragment _loadingView = builder =>
    {
        builder.OpenComponent<DefaultLoadingView>(0);
        builder.AddComponentParameter(1, nameof(DefaultLoadingView.Height), (int?)300);
        builder.CloseComponent();
    };

    /// <summary>
    /// Nesting runs stack, carousel, one carousel item per store item, image card, inner stack,
    /// then two text blocks. Each level is a lambda `RenderFragment` passed as a child-content
    /// parameter.
    /// </summary>
    private RenderFragment StoreItemsView(IEnumerable<StoreItemModel> context) => builder =>
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, nameof(MudStack.AlignItems), (AlignItems?)AlignItems.Center);
        builder.AddComponentParameter(2, nameof(MudStack.Spacing), 0);
        builder.AddComponentParameter(3, nameof(MudStack.ChildContent), (RenderFragment)(stack =>
        {
            stack.OpenComponent<Carousel.Carousel>(0);
            stack.AddComponentParameter(1, "ChildContent", (RenderFragment)(carousel =>
            {
                // Slides follow ascending `SortOrder`, not the order the items arrive in. An empty
                // sequence yields a carousel with no items.
                foreach (var item in context.OrderBy(i => i.SortOrder))
                {
                    carousel.OpenComponent<CarouselItem>(0);
                    carousel.AddComponentParameter(1, "ChildContent", (RenderFragment)(slide =>
                    {
                        slide.OpenComponent<ImageButtonCard>(0);
                        // Items without a background image fall back to the bundled cross image,
                        // so the card never gets a null URL.
                        slide.AddComponentParameter(1, nameof(ImageButtonCard.ImageUrl), item.BackgroundImageURL ?? "/images/cross.png");
                        slide.AddComponentParameter(2, nameof(ImageButtonCard.LinkUrl), item.StoreLinkURL);
                        slide.AddComponentParameter(3, nameof(ImageButtonCard.Height), (int?)200);
                        slide.AddComponentParameter(4, nameof(ImageButtonCard.Width), (int?)295);
                        // Store links always open in a new tab. Cards are fixed at 200 high by 295
                        // wide.
                        slide.AddComponentParameter(5, nameof(ImageButtonCard.NewTab), true);
                        slide.AddComponentParameter(6, "ChildContent", (RenderFragment)(card =>
                        {
                            card.OpenComponent<MudStack>(0);
                            card.AddComponentParameter(1, nameof(MudStack.AlignItems), (AlignItems?)AlignItems.Center);
                            card.AddComponentParameter(2, nameof(MudStack.Justify), (Justify?)Justify.SpaceAround);
                            card.AddComponentParameter(3, nameof(MudStack.Style), "height: 100%;");
                            card.AddComponentParameter(4, nameof(MudStack.Class), "pa-6");
                            card.AddComponentParameter(5, nameof(MudStack.Spacing), 1);
                            card.AddComponentParameter(6, nameof(MudStack.ChildContent), (RenderFragment)(content =>
                            {
                                content.OpenComponent<MudSpacer>(0);
                                content.CloseComponent();

                                // Sequence numbers continue from the spacer (0) through 1–6 and
                                // 7–11 instead of restarting. Every frame in this one builder
                                // therefore keeps a distinct, increasing number for diffing.
                                content.OpenComponent<MudText>(1);
                                content.AddComponentParameter(2, nameof(MudText.Typo), Typo.body1);
                                content.AddComponentParameter(3, nameof(MudText.Class), "color-white");
                                content.AddComponentParameter(4, nameof(MudText.Style), "font-weight: 700;");
                                content.AddComponentParameter(5, nameof(MudText.Align), Align.Center);
                                content.AddComponentParameter(6, nameof(MudText.ChildContent), (RenderFragment)(text =>
                                {
                                    text.OpenElement(0, "strong");
                                    // The item text is wrapped in `strong` and passed through
                                    // `AsMarkupString`. If that returns a `MarkupString`,
                                    // `AddContent` inserts it as raw markup rather than encoded
                                    // text.
                                    text.AddContent(1, item.Text.AsMarkupString());
                                    text.CloseElement();
                                }));
                                content.CloseComponent();

                                content.OpenComponent<MudText>(7);
                                content.AddComponentParameter(8, nameof(MudText.Typo), Typo.body2);
                                content.AddComponentParameter(9, nameof(MudText.Class), "color-white");
                                content.AddComponentParameter(10, nameof(MudText.Align), Align.Center);
                                content.AddComponentParameter(11, nameof(MudText.ChildContent), (RenderFragment)(text =>
                                {
                                    // The same `CallToActionText` parameter appears on every card,
                                    // below the item-specific text.
                                    text.AddContent(0, CallToActionText.AsMarkupString());
                                }));
                                content.CloseComponent();
                            }));
                            card.CloseComponent();
                        }));
                        slide.CloseComponent();
                    }));
                    carousel.CloseComponent();
                }
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };
}
