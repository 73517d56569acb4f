/*
 * Renders a centred, responsive grid of up to four link cards for getting involved, using texts
 * fetched as GetInvolvedContent. FetchContent loads the content under the key "GetInvolvedContent"
 * and passes it to the OkView fragment. That fragment lays out a MudContainer, a MudGrid and one
 * MudItem per chosen card. Each item holds an ImageButtonCard whose title comes from the fetched
 * content and whose image and link are fixed paths. Cards are picked only by whether
 * CardsToDisplay contains their kind, so the display order is fixed here and not set by the
 * caller.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Linq;

namespace jaldeRia.Client.Components._Shared.GetInvolved;

public class ActBannerCards : IVG_ComponentBase
{
    /// <summary>
    /// The kinds of card to show. Only Church, Panelist, Pray and Neighborhood produce a card here,
    /// so a Partner entry or any other value is ignored. A duplicated entry still shows one card,
    /// and an empty sequence leaves an empty grid.
    /// </summary>
    [Parameter]
    public required IEnumerable<ActType> CardsToDisplay { get; set; }

    /// <summary>
    /// Each numeric argument is a render-tree sequence number. Each call site must keep its own
    /// constant number so Blazor's diff can line up frames between renders; new frames need numbers
    /// of their own.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The grid is built only inside the OkView fragment, which receives the fetched
        // GetInvolvedContent as its context. Every title and action text below is read from that
        // context.
        __builder.OpenComponent<FetchContent<GetInvolvedContent>>(0);
        __builder.AddComponentParameter(1, "ComponentK", (object)"GetInvolvedContent");
        __builder.AddAttribute(2, "OkView", (RenderFragment<GetInvolvedContent>)delegate (GetInvolvedContent context)
        {
            return delegate (RenderTreeBuilder __builder2)
            {
                __builder2.OpenComponent<MudBlazor.MudContainer>(3);
                __builder2.AddComponentParameter(4, "Class", (object)"px-6");
                __builder2.AddAttribute(5, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
                {
                    __builder3.OpenComponent<MudBlazor.MudGrid>(6);
                    // Justify.Center centres a short last row. For example, four cards at md width
                    // fill one row of three, with the fourth card centred on the row below.
                    __builder3.AddComponentParameter(7, "Spacing", (object)6);
                    __builder3.AddComponentParameter(8, "Justify", (object)MudBlazor.Justify.Center);
                    __builder3.AddAttribute(9, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder4)
                    {
                        // The checks run in this fixed order, so cards appear as Church, Panelist,
                        // Pray, Neighborhood whatever order CardsToDisplay lists them in. Each
                        // Contains call enumerates CardsToDisplay again.
                        if (CardsToDisplay.Contains(ActType.Church))
                        {
                            __builder4.OpenComponent<MudBlazor.MudItem>(10);
                            // On MudBlazor's 12-column grid, xs 12, sm 6 and md 4 give one card
                            // per row on extra small screens, two per row on small screens and
                            // three per row from md up.
                            __builder4.AddComponentParameter(11, "xs", (object)12);
                            __builder4.AddComponentParameter(12, "sm", (object)6);
                            __builder4.AddComponentParameter(13, "md", (object)4);
                            // The flex classes centre the card horizontally within its grid cell.
                            __builder4.AddComponentParameter(14, "Class", (object)"d-flex justify-center");
                            __builder4.AddAttribute(15, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                            {
                                __builder5.OpenComponent<ImageButtonCard>(16);
                                // The cards differ only in title, image and link. Every card uses
                                // the shared LearnMoreText as its action text.
                                __builder5.AddComponentParameter(17, "Title", (object)context.ChurchOutreachTitle);
                                __builder5.AddComponentParameter(18, "ActionText", (object)context.LearnMoreText);
                                __builder5.AddComponentParameter(19, "ImageUrl", (object)"/images/act/ChurchOutreach.png");
                                __builder5.AddComponentParameter(20, "LinkUrl", (object)"/church-outreach");
                                __builder5.CloseComponent();
                            });
                            __builder4.CloseComponent();
                        }
                        // Same item layout and breakpoints as the Church card; only the title,
                        // image and link change.
                        if (CardsToDisplay.Contains(ActType.Panelist))
                        {
                            __builder4.OpenComponent<MudBlazor.MudItem>(21);
                            __builder4.AddComponentParameter(22, "xs", (object)12);
                            __builder4.AddComponentParameter(23, "sm", (object)6);
                            __builder4.AddComponentParameter(24, "md", (object)4);
                            __builder4.AddComponentParameter(25, "Class", (object)"d-flex justify-center");
                            __builder4.AddAttribute(26, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                            {
                                __builder5.OpenComponent<ImageButtonCard>(27);
                                __builder5.AddComponentParameter(28, "Title", (object)context.BecomePanelistTitle);
                                __builder5.AddComponentParameter(29, "ActionText", (object)context.LearnMoreText);
                                __builder5.AddComponentParameter(30, "ImageUrl", (object)"/images/act/BecomePanelist.png");
                                __builder5.AddComponentParameter(31, "LinkUrl", (object)"/become-panelist");
                                __builder5.CloseComponent();
                            });
                            __builder4.CloseComponent();
                        }
                        // Same item layout as the Church card, pointing to the prayer page.
                        if (CardsToDisplay.Contains(ActType.Pray))
                        {
                            __builder4.OpenComponent<MudBlazor.MudItem>(32);
                            __builder4.AddComponentParameter(33, "xs", (object)12);
                            __builder4.AddComponentParameter(34, "sm", (object)6);
                            __builder4.AddComponentParameter(35, "md", (object)4);
                            __builder4.AddComponentParameter(36, "Class", (object)"d-flex justify-center");
                            __builder4.AddAttribute(37, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                            {
                                __builder5.OpenComponent<ImageButtonCard>(38);
                                __builder5.AddComponentParameter(39, "Title", (object)context.PrayForLeadersTitle);
                                __builder5.AddComponentParameter(40, "ActionText", (object)context.LearnMoreText);
                                __builder5.AddComponentParameter(41, "ImageUrl", (object)"/images/act/PrayForLeaders.png");
                                __builder5.AddComponentParameter(42, "LinkUrl", (object)"/pray-for-leaders");
                                __builder5.CloseComponent();
                            });
                            __builder4.CloseComponent();
                        }
                        // The last of the four fixed cards; it shares the same breakpoints, so at
                        // md width it is the one that wraps onto a second row.
                        if (CardsToDisplay.Contains(ActType.Neighborhood))
                        {
                            __builder4.OpenComponent<MudBlazor.MudItem>(43);
                            __builder4.AddComponentParameter(44, "xs", (object)12);
                            __builder4.AddComponentParameter(45, "sm", (object)6);
                            __builder4.AddComponentParameter(46, "md", (object)4);
                            __builder4.AddComponentParameter(47, "Class", (object)"d-flex justify-center");
                            __builder4.AddAttribute(48, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                            {
                                __builder5.OpenComponent<ImageButtonCard>(49);
                                __builder5.AddComponentParameter(50, "Title", (object)context.NeighborhoodOutreachTitle);
                                __builder5.AddComponentParameter(51, "ActionText", (object)context.LearnMoreText);
                                __builder5.AddComponentParameter(52, "ImageUrl", (object)"/images/act/NeighborhoodOutreach.png");
                                __builder5.AddComponentParameter(53, "LinkUrl", (object)"/neighborhood-outreach");
                                __builder5.CloseComponent();
                            });
                            __builder4.CloseComponent();
                        }
                    });
                    __builder3.CloseComponent();
                });
                __builder2.CloseComponent();
            };
        });
        __builder.CloseComponent();
    }
}
