/*
 * Renders a call-to-action banner in one of two layouts, chosen by WithFlag. Both layouts show an
 * optional heading linked to /act, followed by an ActCarousel that receives CardsToDisplay and
 * ButtonStyle unchanged. The plain layout centres these in a MudStack. The flag layout puts the
 * same stack over a darkened, full-width flag image and adds an optional quotation block below the
 * carousel. The tree is built by hand, and each source position has its own sequence number so the
 * renderer can diff either branch.
 */
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.GetInvolved;

public class ActBanner : IVG_ComponentBase
{
    [Parameter]          public string Title    { get; set; }
    [Parameter]          public string Blurb    { get; set; }
    /// <summary>
    /// Picks the layout: false renders only the first block of BuildRenderTree, true renders only
    /// the second.
    /// </summary>
    [Parameter]          public bool   WithFlag { get; set; }
    /// <summary>
    /// The quotation block is rendered only when this is non-null, so an empty string still
    /// produces the block and its author line.
    /// </summary>
    [Parameter]          public string Quotation { get; set; }
    [Parameter]          public string QuotationAuthor { get; set; }
    /// <summary>
    /// Defaults to five cards in this order; a caller's sequence replaces the whole list rather
    /// than adding to it.
    /// </summary>
    [Parameter]          public IEnumerable<ActType> CardsToDisplay { get; set; } = [
        ActType.Panelist, ActType.Neighborhood, ActType.Church, ActType.Partner, ActType.Pray
    ];
    [Parameter] public string ButtonStyle { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The two if blocks test opposite conditions, so exactly one layout is emitted per render.
        if (!WithFlag)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "Justify", Justify.Center);
            builder.AddComponentParameter(2, "AlignItems", AlignItems.Center);
            builder.AddComponentParameter(3, "Style", "height: 100%");
            builder.AddComponentParameter(4, "Spacing", 7);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
            {
                // A null or empty Title drops the linked heading entirely, and the carousel
                // becomes the first child.
                if (!Title.IsNullOrEmpty())
                {
                    stack.OpenElement(6, "a");
                    stack.AddAttribute(7, "href", "/act");
                    // In the plain layout the heading is a PageHeadingBanner that also shows
                    // Blurb; the flag layout never renders Blurb.
                    stack.OpenComponent<PageHeadingBanner>(8);
                    stack.AddComponentParameter(9, "Title", Title);
                    stack.AddComponentParameter(10, "Description", Blurb);
                    stack.CloseComponent();
                    stack.CloseElement();
                }
                stack.OpenComponent<ActCarousel>(11);
                stack.AddComponentParameter(12, "CardsToDisplay", CardsToDisplay);
                stack.AddComponentParameter(13, "ButtonStyle", ButtonStyle);
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        if (WithFlag)
        {
            builder.OpenComponent<ImageBackground>(14);
            // The background image is fixed, with a fixed height of 830 and darkening turned on so
            // the white text stays readable.
            builder.AddComponentParameter(15, "ImgSrc", "/images/act/FlagMedium.jpg");
            builder.AddComponentParameter(16, "Class", "color-white");
            builder.AddComponentParameter(17, "FullWidth", true);
            builder.AddComponentParameter(18, "Height", (int?)830);
            builder.AddComponentParameter(19, "DarkenImage", true);
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(background =>
            {
                background.OpenComponent<MudStack>(21);
                background.AddComponentParameter(22, "Justify", Justify.Center);
                background.AddComponentParameter(23, "AlignItems", AlignItems.Center);
                background.AddComponentParameter(24, "Style", "height: 100%");
                background.AddComponentParameter(25, "Spacing", 7);
                background.AddAttribute(26, "ChildContent", (RenderFragment)(stack =>
                {
                    // Same empty-Title rule as the plain layout, but here the title is an h3
                    // IVG_Text with white, shadowed text suited to the dark image.
                    if (!Title.IsNullOrEmpty())
                    {
                        stack.OpenElement(27, "a");
                        stack.AddAttribute(28, "href", "/act");
                        stack.OpenComponent<IVG_Text>(29);
                        stack.AddComponentParameter(30, "Typo", Typo.h3);
                        stack.AddComponentParameter(31, "Align", Align.Center);
                        stack.AddComponentParameter(32, "Class", "color-white text-shadow");
                        stack.AddAttribute(33, "ChildContent", (RenderFragment)(text =>
                        {
                            // Title goes through AsMarkupString here, while QuotationAuthor below
                            // is added as-is.
                            text.AddContent(34, Title.AsMarkupString());
                        }));
                        stack.CloseComponent();
                        stack.CloseElement();
                    }
                    stack.OpenComponent<ActCarousel>(35);
                    stack.AddComponentParameter(36, "CardsToDisplay", CardsToDisplay);
                    stack.AddComponentParameter(37, "ButtonStyle", ButtonStyle);
                    stack.CloseComponent();
                    // Only Quotation is checked; QuotationAuthor may be null, which leaves the
                    // author line empty.
                    if (Quotation != null)
                    {
                        stack.OpenComponent<MudContainer>(38);
                        stack.AddComponentParameter(39, "MaxWidth", MaxWidth.Medium);
                        stack.AddAttribute(40, "ChildContent", (RenderFragment)(container =>
                        {
                            container.OpenComponent<IVG_Text>(41);
                            container.AddComponentParameter(42, "Typo", Typo.h4);
                            container.AddComponentParameter(43, "Align", Align.Center);
                            container.AddComponentParameter(44, "Class", "text-shadow");
                            container.AddAttribute(45, "ChildContent", (RenderFragment)(text =>
                            {
                                text.AddContent(46, Quotation.AsMarkupString());
                            }));
                            container.CloseComponent();
                            // A literal br between the quotation and its author line gives them
                            // vertical separation inside the container.
                            container.AddMarkupContent(47, "\r\n\r\n                    <br>\r\n\r\n                    ");
                            container.OpenComponent<IVG_Text>(48);
                            container.AddComponentParameter(49, "Typo", Typo.body2);
                            container.AddComponentParameter(50, "Align", Align.Center);
                            container.AddComponentParameter(51, "Class", "text-shadow");
                            container.AddAttribute(52, "ChildContent", (RenderFragment)(text =>
                            {
                                text.AddContent(53, QuotationAuthor);
                            }));
                            container.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }
                }));
                background.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
