/*
 * Shows links to elections other than the one on the voter's current ballot, in up to three
 * columns: upcoming published, recent published, and coming soon. The whole section, with its
 * heading, renders only when AllOtherInterestLinks holds an election whose ElecK differs from
 * BallotInfo.ElecK. Each column then renders only when its own list, after the same filter, is
 * non-empty. Each column hands that filtered list to StateDialogElections with the page's title
 * text for it.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.MapBanner.Dialog;
using jaldeRia.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide;
public class VoterGuideLinksBanner : ComponentBase
{
    /// <summary>
    /// Both cascades must come from an ancestor; BuildRenderTree dereferences ElectionLinks and
    /// BallotInfo with no null checks.
    /// </summary>
    [CascadingParameter]
    public required VoterGuideModel _voterGuide { get; set; }

    [CascadingParameter]
    public required VoterGuidePageContent _voterGuidePageContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The outer test uses AllOtherInterestLinks while the columns test their own three lists,
        // so the heading and an empty row can render when only AllOtherInterestLinks has a
        // non-current election.
        if ((from x in _voterGuide.ElectionLinks.AllOtherInterestLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x).Any())
        {
            __builder.OpenComponent<MudStack>(0);
            __builder.AddComponentParameter(1, "Spacing", 4);
            __builder.AddComponentParameter(2, "Class", "pb-10 pt-4");
            __builder.AddAttribute(3, "ChildContent", (RenderFragment)(outerContent =>
            {
                outerContent.OpenComponent<PageHeadingBanner>(4);
                outerContent.AddComponentParameter(5, "Title", _voterGuidePageContent.VoterGuideLinksTitle);
                outerContent.AddComponentParameter(6, "TitleTypography", Typo.h4);
                outerContent.CloseComponent();

                outerContent.OpenComponent<MudStack>(8);
                outerContent.AddComponentParameter(9, "AlignItems", AlignItems.Start);
                outerContent.AddComponentParameter(10, "Justify", Justify.Center);
                outerContent.AddComponentParameter(11, "Row", true);
                outerContent.AddComponentParameter(12, "Spacing", 15);
                outerContent.AddAttribute(13, "ChildContent", (RenderFragment)(rowContent =>
                {
                    // Trace: with BallotInfo.ElecK 7 and FuturePublishedLinks holding ElecK 7 and
                    // 9, only 9 survives, so this column renders with one link; if the list held
                    // only 7, the column is skipped.
                    if ((from x in _voterGuide.ElectionLinks.FuturePublishedLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x).Any())
                    {
                        rowContent.OpenComponent<MudStack>(14);
                        rowContent.AddComponentParameter(15, "Spacing", 4);
                        rowContent.AddComponentParameter(16, "Class", "pb-10 pt-4");
                        rowContent.AddComponentParameter(17, "AlignItems", AlignItems.Center);
                        rowContent.AddAttribute(18, "ChildContent", (RenderFragment)(stackContent =>
                        {
                            stackContent.OpenComponent<StateDialogElections>(19);
                            stackContent.AddComponentParameter(20, "Title", _voterGuidePageContent.UpcomingElections);
                            stackContent.AddComponentParameter(21, "VoterGuide", _voterGuide);
                            // The query is deferred, so the child gets an enumerable that reruns
                            // the filter each time it is enumerated, against BallotInfo.ElecK at
                            // that moment.
                            stackContent.AddComponentParameter(22, "StateResults", (from x in _voterGuide.ElectionLinks.FuturePublishedLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x));
                            stackContent.AddComponentParameter(23, "CenterLinks", true);
                            stackContent.CloseComponent();
                        }));
                        rowContent.CloseComponent();
                    }

                    // Same exclusion of the current election, applied to recently published links.
                    if ((from x in _voterGuide.ElectionLinks.RecentPublishedLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x).Any())
                    {
                        rowContent.OpenComponent<MudStack>(24);
                        rowContent.AddComponentParameter(25, "Spacing", 4);
                        rowContent.AddComponentParameter(26, "Class", "pb-10 pt-4");
                        rowContent.AddComponentParameter(27, "AlignItems", AlignItems.Center);
                        rowContent.AddAttribute(28, "ChildContent", (RenderFragment)(stackContent =>
                        {
                            stackContent.OpenComponent<StateDialogElections>(29);
                            stackContent.AddComponentParameter(30, "Title", _voterGuidePageContent.RecentElections);
                            stackContent.AddComponentParameter(31, "VoterGuide", _voterGuide);
                            stackContent.AddComponentParameter(32, "StateResults", (from x in _voterGuide.ElectionLinks.RecentPublishedLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x));
                            stackContent.AddComponentParameter(33, "CenterLinks", true);
                            stackContent.CloseComponent();
                        }));
                        rowContent.CloseComponent();
                    }

                    // Created but not yet published future elections go under the coming soon
                    // title; the same filter keeps out the current ballot's election.
                    if ((from x in _voterGuide.ElectionLinks.FutureCreatedLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x).Any())
                    {
                        rowContent.OpenComponent<MudStack>(34);
                        rowContent.AddComponentParameter(35, "Spacing", 4);
                        rowContent.AddComponentParameter(36, "Class", "pb-10 pt-4");
                        rowContent.AddComponentParameter(37, "AlignItems", AlignItems.Center);
                        rowContent.AddAttribute(38, "ChildContent", (RenderFragment)(stackContent =>
                        {
                            stackContent.OpenComponent<StateDialogElections>(39);
                            // Each column passes the whole voter guide as well, so the child has
                            // context beyond the filtered list.
                            stackContent.AddComponentParameter(40, "Title", _voterGuidePageContent.ComingSoon);
                            stackContent.AddComponentParameter(41, "VoterGuide", _voterGuide);
                            stackContent.AddComponentParameter(42, "StateResults", (from x in _voterGuide.ElectionLinks.FutureCreatedLinks where x.ElecK != _voterGuide.BallotInfo.ElecK select x));
                            stackContent.AddComponentParameter(43, "CenterLinks", true);
                            stackContent.CloseComponent();
                        }));
                        rowContent.CloseComponent();
                    }
                }));
                outerContent.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }
}
