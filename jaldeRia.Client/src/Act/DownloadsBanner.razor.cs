/*
 * Renders a titled grid of download cards from the items passed in. The heading goes to
 * PageHeadingBanner, followed by one centered grid cell per item in list order. Each cell holds an
 * ImageButtonCard that links out in a new tab. Each card shows the item's title in bold and,
 * beneath it, the same DownloadText shared by all cards. The component only reads its three
 * parameters on render and fetches or stores nothing itself.
 */
using Blazored.LocalStorage;
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Act;

public class DownloadsBanner : ComponentBase
{
    /// <summary>
    /// Supplies the cards in display order. An empty list renders the heading and an empty grid,
    /// while a null list would throw at the foreach during render.
    /// </summary>
    [Parameter]
    public required List<ItemProps> DownloadBannerItems { get; set; }

    /// <summary>
    /// Shared caption placed under every card's title; three items show this same text three times.
    /// </summary>
    [Parameter]
    public required string DownloadText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudContainer>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<PageHeadingBanner>(2);
            __builder2.AddComponentParameter(3, "Title", Heading);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(4, "\r\n\r\n    ");
            __builder2.OpenComponent<MudGrid>(5);
            __builder2.AddComponentParameter(6, "Spacing", 4);
            __builder2.AddComponentParameter(7, "Justify", Justify.Center);
            __builder2.AddComponentParameter(8, "Class", "mt-2");
            __builder2.AddAttribute(9, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // Sequence numbers inside the loop repeat for every item. Without a key, the
                // renderer pairs cards with the previous render by position, so reordering the
                // list updates existing cards in place rather than moving them.
                foreach (var item in DownloadBannerItems)
                {
                    __builder3.OpenComponent<MudItem>(10);
                    __builder3.AddComponentParameter(11, "Class", "d-flex justify-center");
                    __builder3.AddAttribute(12, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.OpenComponent<ImageButtonCard>(13);
                        // A null or empty ImageUrl falls back to /images/cross.png, so every card
                        // gets an image.
                        __builder4.AddComponentParameter(14, "ImageUrl", item.ImageUrl.IsNullOrEmpty() ? "/images/cross.png" : item.ImageUrl);
                        __builder4.AddComponentParameter(15, "LinkUrl", item.LinkUrl);
                        // NewTab is fixed to true, so every card's link opens in a new tab.
                        __builder4.AddComponentParameter(16, "NewTab", true);
                        __builder4.AddAttribute(17, "ChildContent", (RenderFragment)(__builder5 =>
                        {
                            __builder5.OpenComponent<MudStack>(18);
                            __builder5.AddComponentParameter(19, "AlignItems", AlignItems.Center);
                            __builder5.AddComponentParameter(20, "Justify", Justify.SpaceAround);
                            __builder5.AddComponentParameter(21, "Style", "height: 100%;");
                            __builder5.AddComponentParameter(22, "Class", "pa-6");
                            __builder5.AddComponentParameter(23, "Spacing", 1);
                            __builder5.AddAttribute(24, "ChildContent", (RenderFragment)(__builder6 =>
                            {
                                __builder6.OpenComponent<MudSpacer>(25);
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(26, "\r\n\r\n                        ");
                                __builder6.OpenComponent<MudText>(27);
                                __builder6.AddComponentParameter(28, "Typo", Typo.body1);
                                __builder6.AddComponentParameter(29, "Class", "color-white");
                                __builder6.AddComponentParameter(30, "Style", "font-weight: 700;");
                                __builder6.AddComponentParameter(31, "Align", Align.Center);
                                __builder6.AddAttribute(32, "ChildContent", (RenderFragment)(__builder7 =>
                                {
                                    __builder7.OpenElement(33, "strong");
                                    // The title passes through AsMarkupString before being wrapped
                                    // in strong; DownloadText below goes through the same call.
                                    __builder7.AddContent(34, item.Title.AsMarkupString());
                                    __builder7.CloseElement();
                                }));
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(35, "\r\n\r\n                        ");
                                __builder6.OpenComponent<MudText>(36);
                                __builder6.AddComponentParameter(37, "Typo", Typo.body2);
                                __builder6.AddComponentParameter(38, "Class", "color-white");
                                __builder6.AddComponentParameter(39, "Align", Align.Center);
                                __builder6.AddAttribute(40, "ChildContent", (RenderFragment)(__builder7 =>
                                {
                                    __builder7.AddContent(41, DownloadText.AsMarkupString());
                                }));
                                __builder6.CloseComponent();
                            }));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Heading is the only value handed to PageHeadingBanner; it is declared after BuildRenderTree
    /// but is read there like the other parameters.
    /// </summary>
    [Parameter]
    public required string Heading { get; set; }

    /// <summary>
    /// Holds one card's data. Title and LinkUrl must be set at creation, while ImageUrl may be left
    /// out and then yields the fallback image. All three are fixed after initialization.
    /// </summary>
    public class ItemProps
    {
        public required string Title { get; init; }
        public string ImageUrl { get; init; }
        public required string LinkUrl { get; init; }
    }
}
