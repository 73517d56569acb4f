/*
 * Shows a centered, padded blurb about the election's publication status. The blurb is chosen from
 * the cascaded page content according to the voter guide's publish type and whether all races are
 * ready. GetBlurb picks the template and fills in the date. BuildRenderTree calls it twice: once
 * to skip rendering when the result is empty, and once to supply the content.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.ElectionBlurb
{
    public class ElectionBlurbBanner : ComponentBase
    {
        [CascadingParameter]
        private VoterGuideModel? _voterGuide { get; set; }
        [CascadingParameter]
        private VoterGuidePageContent? _pageContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // An empty blurb means there is no created election or no matching publish type, and
            // in that case no markup is emitted at all.
            if (GetBlurb().IsNullOrEmpty())
            {
                return;
            }

            builder.OpenComponent<MudContainer>(0);
            builder.AddComponentParameter(1, "MaxWidth", MaxWidth.Medium);
            builder.AddComponentParameter(2, "Class", "pa-8");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<IVG_Text>(4);
                container.AddComponentParameter(5, "Align", Align.Center);
                container.AddAttribute(6, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddContent(7, GetBlurb().AsMarkupString());
                }));
                container.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private string GetBlurb()
        {
            // Without a voter guide, ballot info or created election there is no publication date
            // to insert, so the banner stays empty.
            if (_voterGuide?.BallotInfo?.CreatedElection is null)
            {
                return "";
            }

            string blurb = "";
            // Only CandidateList and CandidateResearch have blurbs. Any other publish type keeps
            // the empty default, which hides the banner.
            switch (_voterGuide.BallotInfo.ElecPublishType)
            {
                case ElecPublishType.CandidateList:
                    // When the published election or its readiness is missing, the chain yields
                    // null and ?? true treats it as ready, so the normal blurb is chosen over the
                    // not-ready one.
                    if (_voterGuide?.BallotInfo?.PublishedElection?.AllRacesReady ?? true)
                    {
                        // _pageContent must be supplied for these publish types. The
                        // [[publication-date]] placeholder becomes EstimPublicOn written as an
                        // abbreviated month name, two-digit day and four-digit year in the current
                        // culture. A template without the placeholder is returned unchanged.
                        blurb = _pageContent.CandidateListElectionBlurb
                            .Replace("[[publication-date]]", _voterGuide.BallotInfo.CreatedElection.EstimPublicOn.ToString("MMM dd, yyyy"));
                    }
                    else
                    {
                        blurb = _pageContent.CandidateListElectionRaceNotReadyBlurb
                            .Replace("[[publication-date]]", _voterGuide.BallotInfo.CreatedElection.EstimPublicOn.ToString("MMM dd, yyyy"));
                    }

                    break;
                // CandidateResearch follows the same pattern as CandidateList, with its own pair
                // of ready and not-ready templates and the same date substitution.
                case ElecPublishType.CandidateResearch:
                    if (_voterGuide?.BallotInfo?.PublishedElection?.AllRacesReady ?? true)
                    {
                        blurb = _pageContent.CandidateResearchElectionBlurb
                            .Replace("[[publication-date]]",  _voterGuide.BallotInfo.CreatedElection.EstimPublicOn.ToString("MMM dd, yyyy"));
                    }
                    else
                    {
                        blurb = _pageContent.CandidateResearchElectionNotReadyBlurb
                            .Replace("[[publication-date]]",  _voterGuide.BallotInfo.CreatedElection.EstimPublicOn.ToString("MMM dd, yyyy"));
                    }

                    break;
            }

            return blurb;
        }
    }
}
