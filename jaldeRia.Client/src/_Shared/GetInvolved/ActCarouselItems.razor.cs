/*
 * Emits one carousel slide per entry of CardsToDisplay, each an ImageButtonCard linking to a
 * get-involved page and sized by the Small flag. Unlike the banner grid, the loop follows the
 * caller's order and repeats a card when an entry is repeated. Titles and action text come from
 * PageContent, which ActCarousel fills from its fetched content, while image and link paths are
 * fixed per card kind. Panelist, Partner and Pray slides are wrapped in ShowEnglishOnly;
 * Neighborhood and Church slides are not.
 */
using jaldeRia.Client.Components._Shared.Carousel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

namespace jaldeRia.Client.Components._Shared.GetInvolved;

public class ActCarouselItems : ComponentBase
{
    /// <summary>
    /// Read through ?. below, so a null value yields cards with null title and action text rather
    /// than throwing.
    /// </summary>
    [Parameter]
    public required GetInvolvedContent PageContent { get; set; }

    [Parameter]
    public required IEnumerable<ActType> CardsToDisplay { get; set; }

    /// <summary>
    /// False gives cards 425 high by 293 wide. True gives 340 by 234, which is 80% of each (425 ×
    /// 0.8 = 340, 293 × 0.8 ≈ 234), so the aspect ratio stays the same.
    /// </summary>
    [Parameter]
    public bool Small { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Each entry is tested against five kinds and can match at most one, so it yields one
        // slide or none, and any other value yields nothing. Sequence numbers repeat on every
        // pass, so slides are matched between renders by their position in the loop.
        foreach (var type in CardsToDisplay)
        {
            // ShowEnglishOnly wraps the CarouselItem itself, so whatever it decides applies to the
            // whole slide and not just the card inside it.
            if (type == ActType.Panelist)
            {
                __builder.OpenComponent<ShowEnglishOnly>(0);
                __builder.AddAttribute(1, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
                {
                    __builder2.OpenComponent<CarouselItem>(2);
                    __builder2.AddAttribute(3, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
                    {
                        __builder3.OpenComponent<ImageButtonCard>(4);
                        __builder3.AddComponentParameter(5, "Title", (object)PageContent?.BecomePanelistTitle);
                        __builder3.AddComponentParameter(6, "ActionText", (object)PageContent?.LearnMoreText);
                        __builder3.AddComponentParameter(7, "ImageUrl", (object)"/images/act/BecomePanelist.png");
                        // Every card kind uses the same Small-based sizes, so slides in one
                        // carousel share identical dimensions.
                        __builder3.AddComponentParameter(8, "Height", (object)(Small ? 340 : 425));
                        __builder3.AddComponentParameter(9, "Width", (object)(Small ? 234 : 293));
                        __builder3.AddComponentParameter(10, "LinkUrl", (object)"/become-panelist");
                        __builder3.CloseComponent();
                    });
                    __builder2.CloseComponent();
                });
                __builder.CloseComponent();
            }
            // Neighborhood slides are added directly, with no ShowEnglishOnly wrapper.
            if (type == ActType.Neighborhood)
            {
                __builder.OpenComponent<CarouselItem>(11);
                __builder.AddAttribute(12, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
                {
                    __builder2.OpenComponent<ImageButtonCard>(13);
                    __builder2.AddComponentParameter(14, "Title", (object)PageContent?.NeighborhoodOutreachTitle);
                    __builder2.AddComponentParameter(15, "ActionText", (object)PageContent?.LearnMoreText);
                    __builder2.AddComponentParameter(16, "ImageUrl", (object)"/images/act/NeighborhoodOutreach.png");
                    __builder2.AddComponentParameter(17, "Height", (object)(Small ? 340 : 425));
                    __builder2.AddComponentParameter(18, "Width", (object)(Small ? 234 : 293));
                    __builder2.AddComponentParameter(19, "LinkUrl", (object)"/neighborhood-outreach");
                    __builder2.CloseComponent();
                });
                __builder.CloseComponent();
            }
            // Church slides, like Neighborhood ones, are added without the ShowEnglishOnly
            // wrapper.
            if (type == ActType.Church)
            {
                __builder.OpenComponent<CarouselItem>(20);
                __builder.AddAttribute(21, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
                {
                    __builder2.OpenComponent<ImageButtonCard>(22);
                    __builder2.AddComponentParameter(23, "Title", (object)PageContent?.ChurchOutreachTitle);
                    __builder2.AddComponentParameter(24, "ActionText", (object)PageContent?.LearnMoreText);
                    __builder2.AddComponentParameter(25, "ImageUrl", (object)"/images/act/ChurchOutreach.png");
                    __builder2.AddComponentParameter(26, "Height", (object)(Small ? 340 : 425));
                    __builder2.AddComponentParameter(27, "Width", (object)(Small ? 234 : 293));
                    __builder2.AddComponentParameter(28, "LinkUrl", (object)"/church-outreach");
                    __builder2.CloseComponent();
                });
                __builder.CloseComponent();
            }
            // Partner cards appear only in this carousel, because ActBannerCards has no Partner
            // case. Their link also sits under /act, unlike the other four kinds.
            if (type == ActType.Partner)
            {
                __builder.OpenComponent<ShowEnglishOnly>(29);
                __builder.AddAttribute(30, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
                {
                    __builder2.OpenComponent<CarouselItem>(31);
                    __builder2.AddAttribute(32, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
                    {
                        __builder3.OpenComponent<ImageButtonCard>(33);
                        __builder3.AddComponentParameter(34, "Title", (object)PageContent?.BecomePartnerTitle);
                        __builder3.AddComponentParameter(35, "ActionText", (object)PageContent?.LearnMoreText);
                        __builder3.AddComponentParameter(36, "ImageUrl", (object)"/images/act/BecomePartner.png");
                        __builder3.AddComponentParameter(37, "Height", (object)(Small ? 340 : 425));
                        __builder3.AddComponentParameter(38, "Width", (object)(Small ? 234 : 293));
                        __builder3.AddComponentParameter(39, "LinkUrl", (object)"/act/partner-application");
                        __builder3.CloseComponent();
                    });
                    __builder2.CloseComponent();
                });
                __builder.CloseComponent();
            }
            // Pray is the last kind checked, but since slide order follows CardsToDisplay, it is
            // not necessarily shown last.
            if (type == ActType.Pray)
            {
                __builder.OpenComponent<ShowEnglishOnly>(40);
                __builder.AddAttribute(41, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
                {
                    __builder2.OpenComponent<CarouselItem>(42);
                    __builder2.AddAttribute(43, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
                    {
                        __builder3.OpenComponent<ImageButtonCard>(44);
                        __builder3.AddComponentParameter(45, "Title", (object)PageContent?.PrayForLeadersTitle);
                        __builder3.AddComponentParameter(46, "ActionText", (object)PageContent?.LearnMoreText);
                        __builder3.AddComponentParameter(47, "ImageUrl", (object)"/images/act/PrayForLeaders.png");
                        __builder3.AddComponentParameter(48, "Height", (object)(Small ? 340 : 425));
                        __builder3.AddComponentParameter(49, "Width", (object)(Small ? 234 : 293));
                        __builder3.AddComponentParameter(50, "LinkUrl", (object)"/pray-for-leaders");
                        __builder3.CloseComponent();
                    });
                    __builder2.CloseComponent();
                });
                __builder.CloseComponent();
            }
        }
    }
}
