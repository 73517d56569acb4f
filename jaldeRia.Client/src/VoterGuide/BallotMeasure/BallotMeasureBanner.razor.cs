/*
 * Renders a ballot measure's header from the cascaded ballot measure record: its title as an
 * underlined h3 link, then an alert banner, then a grid of checklist, rating and language cards.
 * BuildRenderTree builds the whole tree by hand with RenderTreeBuilder. GetMeasureRoute supplies
 * the same link target to every link, and Card turns a card type into a fragment with no
 * parameters. The cards are built twice, once in a block shown from the md breakpoint up and once
 * in a block shown at sm and down, so only one layout is visible at a time.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.BallotMeasure
{
    /// <summary>
    /// Renders entirely from code and takes no parameters other than the two cascaded records.
    /// </summary>
    public class BallotMeasureBanner : IVG_ComponentBase
    {
        [CascadingParameter]
        private VgFinalElectionRecord? _election { get; set; }
        /// <summary>
        /// Matched by type against an ancestor's cascading value. Every read below uses the
        /// null-forgiving operator, so rendering throws NullReferenceException if no ancestor
        /// supplies one.
        /// </summary>
        [CascadingParameter]
        private VgFinalBallotMeasureRecord? _ballotMeasure { get; set; }

        /// <summary>
        /// Each sequence number is a fixed literal tied to one source position, which lets Blazor's
        /// diffing match frames across renders. The numbers need not be contiguous, and nested
        /// fragments keep distinct numbers even though they use their own builders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "Justify", (Justify?)Justify.Center);
            builder.AddComponentParameter(2, "Spacing", 4);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<IVG_Link>(4);
                stack.AddComponentParameter(5, "Href", GetMeasureRoute());
                // Target _blank opens the measure page in a new tab or window. The same route and
                // target are repeated on all three links.
                stack.AddComponentParameter(6, "Target", "_blank");
                stack.AddAttribute(7, "ChildContent", (RenderFragment)(link =>
                {
                    link.OpenComponent<IVG_Text>(8);
                    link.AddComponentParameter(9, "Class", "mb-2");
                    link.AddComponentParameter(10, "Align", Align.Center);
                    link.AddComponentParameter(11, "Typo", Typo.h3);
                    link.AddComponentParameter(12, "Style", "text-decoration: underline;");
                    link.AddAttribute(13, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(14, _ballotMeasure!.Text);
                    }));
                    link.CloseComponent();
                }));
                stack.CloseComponent();

                stack.OpenComponent<AlertBanner>(16);
                stack.AddComponentParameter(17, "Text", _ballotMeasure!.Alert);
                stack.CloseComponent();

                stack.OpenComponent<MudGrid>(19);
                stack.AddAttribute(20, "ChildContent", (RenderFragment)(grid =>
                {
                    // wide screens: checklist and rating side by side
                    grid.OpenComponent<MudHidden>(21);
                    // MudHidden with Invert set shows its content only while the breakpoint
                    // matches, so this block appears only at md width and wider.
                    grid.AddComponentParameter(22, "Breakpoint", Breakpoint.MdAndUp);
                    grid.AddComponentParameter(23, "Invert", true);
                    grid.AddAttribute(24, "ChildContent", (RenderFragment)(wide =>
                    {
                        wide.OpenComponent<MudItem>(25);
                        wide.AddComponentParameter(26, "xs", 12);
                        wide.AddAttribute(27, "ChildContent", (RenderFragment)(item =>
                        {
                            // On wide screens the checklist and rating cards share one link and
                            // sit as two half-width (xs 6) items of an inner grid, so a click on
                            // either card opens the measure page.
                            item.OpenComponent<IVG_Link>(28);
                            item.AddComponentParameter(29, "Href", GetMeasureRoute());
                            item.AddComponentParameter(30, "Target", "_blank");
                            item.AddAttribute(31, "ChildContent", (RenderFragment)(link =>
                            {
                                link.OpenComponent<MudGrid>(32);
                                link.AddAttribute(33, "ChildContent", (RenderFragment)(cards =>
                                {
                                    cards.OpenComponent<MudItem>(34);
                                    cards.AddComponentParameter(35, "xs", 6);
                                    cards.AddAttribute(36, "ChildContent", Card<BallotMeasureChecklistCard>(37));
                                    cards.CloseComponent();

                                    cards.OpenComponent<MudItem>(39);
                                    cards.AddComponentParameter(40, "xs", 6);
                                    cards.AddAttribute(41, "ChildContent", Card<BallotMeasureRatingCard>(42));
                                    cards.CloseComponent();
                                }));
                                link.CloseComponent();
                            }));
                            item.CloseComponent();
                        }));
                        wide.CloseComponent();

                        // In both layouts the language card sits outside the link, so clicking it
                        // does not navigate.
                        wide.OpenComponent<MudItem>(44);
                        wide.AddComponentParameter(45, "xs", 12);
                        wide.AddAttribute(46, "ChildContent", Card<BallotMeasureLanguageCard>(47));
                        wide.CloseComponent();
                    }));
                    grid.CloseComponent();

                    // narrow screens: cards stacked
                    grid.OpenComponent<MudHidden>(49);
                    // An inverted SmAndDown shows this block only on small and extra-small
                    // screens, which is the complement of the md-and-up block above.
                    grid.AddComponentParameter(50, "Breakpoint", Breakpoint.SmAndDown);
                    grid.AddComponentParameter(51, "Invert", true);
                    grid.AddAttribute(52, "ChildContent", (RenderFragment)(narrow =>
                    {
                        // Here the two linked cards are full-width items placed directly inside
                        // the link, so they stack vertically.
                        narrow.OpenComponent<IVG_Link>(53);
                        narrow.AddComponentParameter(54, "Href", GetMeasureRoute());
                        narrow.AddComponentParameter(55, "Target", "_blank");
                        narrow.AddAttribute(56, "ChildContent", (RenderFragment)(link =>
                        {
                            link.OpenComponent<MudItem>(57);
                            link.AddComponentParameter(58, "xs", 12);
                            link.AddAttribute(59, "ChildContent", Card<BallotMeasureChecklistCard>(60));
                            link.CloseComponent();

                            link.OpenComponent<MudItem>(62);
                            link.AddComponentParameter(63, "xs", 12);
                            link.AddAttribute(64, "ChildContent", Card<BallotMeasureRatingCard>(65));
                            link.CloseComponent();
                        }));
                        narrow.CloseComponent();

                        narrow.OpenComponent<MudItem>(67);
                        narrow.AddComponentParameter(68, "xs", 12);
                        narrow.AddAttribute(69, "ChildContent", Card<BallotMeasureLanguageCard>(70));
                        narrow.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the link target from the measure's BallotMeasureK and ElecK. It runs once for
        /// each of the three links on every render, so _ballotMeasure must already be set.
        /// </summary>
        private string GetMeasureRoute()
        {
            return PageRoute.GetBallotMeasureElection(_ballotMeasure!.BallotMeasureK, _ballotMeasure.ElecK);
        }

        /// <summary>
        /// Wraps a component type in a fragment that renders it with no parameters. Each caller
        /// passes its own fixed sequence number, so the checklist card gets 37 in the wide layout
        /// and 60 in the narrow one.
        /// </summary>
        private static RenderFragment Card<TCard>(int sequence) where TCard : IComponent
        {
            return card =>
            {
                card.OpenComponent<TCard>(sequence);
                card.CloseComponent();
            };
        }
    }
}
