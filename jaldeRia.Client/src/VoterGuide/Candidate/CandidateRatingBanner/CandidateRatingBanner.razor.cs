/*
 * Renders a candidate's rating card, picks its layout by screen breakpoint, and may wrap it in a
 * link to the candidate's profile. The race and election arrive as cascading values. They decide
 * whether the link is shown and also build its URL. When the race shows running mates and the
 * candidate has one, a party and state heading goes above the card. A second instance of this same
 * component is then rendered below it for the running mate.
 */
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate.CandidateRatingBanner
{
    public class CandidateRatingBanner : IVG_ComponentBase
    {
        /// <summary>
        /// Falls back to an empty string when no "QSSuffix" value is cascaded; it is only passed on
        /// to the profile URL builder.
        /// </summary>
        [CascadingParameter(Name = "QSSuffix")] private string _qsSuffix { get; set; } = "";
        [Parameter] public VgFinalRaceCandidateRecord Candidate { get; set; }
        [CascadingParameter] private VgFinalElectionRecord _election { get; set; }
        [CascadingParameter] private VgFinalRaceRecord _race { get; set; }
        /// <summary>
        /// True only when the race enables running mates and this candidate has one; it drives both
        /// the heading at the top and the nested banner at the bottom.
        /// </summary>
        private bool _showRunningMate { get => _race.ShowRunningMates && Candidate.RunningMate != null; }
        /// <summary>
        /// The banner layouts drop the party when the heading already shows it, or when this
        /// candidate is itself a running mate.
        /// </summary>
        private bool _hideParty { get => _showRunningMate || Candidate.IsRunningMateCandidate; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (_showRunningMate)
            {
                // Heading content is the party text followed by the state string that
                // CandidateHelper derives from the race and election.
                RenderFragment heading = headingBuilder =>
                {
                    headingBuilder.AddContent(5, Candidate.PoliticalParty.Text);
                    headingBuilder.AddMarkupContent(6, "\r\n        ");
                    headingBuilder.AddContent(7, CandidateHelper.GetCandidateState(_race, _election));
                };

                __builder.OpenComponent<IVG_Text>(0);
                __builder.AddComponentParameter(1, "Align", Align.Center);
                __builder.AddComponentParameter(2, "Typo", Typo.h4);
                __builder.AddComponentParameter(3, "Class", "full-width py-3");
                __builder.AddAttribute(4, "ChildContent", heading);
                __builder.CloseComponent();
            }

            // A candidate without a GradeK gets no link.
            if (Candidate.GradeK.HasValue && CandidateModel.GetShouldShowDetailsLink(Candidate.GradeK.Value, _race, _election))
            {
                // Inside the link, the card sits in a div with the hover-zoom class.
                RenderFragment linkContent = linkBuilder =>
                {
                    linkBuilder.OpenElement(13, "div");
                    linkBuilder.AddAttribute(14, "class", "hover-zoom");
                    linkBuilder.AddContent(15, _content);
                    linkBuilder.CloseElement();
                };

                // Opens the profile in a new tab, with a URL built from the candidate, race,
                // election and query-string suffix.
                __builder.OpenComponent<IVG_Link>(8);
                __builder.AddComponentParameter(9, "Href", CandidateHelper.GetCandidateProfileURL(Candidate, _race, _election, _qsSuffix));
                __builder.AddComponentParameter(10, "Target", "_blank");
                __builder.AddComponentParameter(11, "Style", "text-decoration: none !important;");
                __builder.AddAttribute(12, "ChildContent", linkContent);
                __builder.CloseComponent();
            }
            else
            {
                // Without a link the same card is emitted directly, so the card appears once on
                // either path.
                __builder.AddContent(16, _content);
            }

            if (_showRunningMate)
            {
                __builder.AddMarkupContent(17, "<div class=\"py-2\"></div>");
                // Recursive render for the running mate: only Candidate is passed here, while
                // race, election and suffix reach it through cascading parameters. It works out
                // its own flags from the running-mate record.
                __builder.OpenComponent<CandidateRatingBanner>(18);
                __builder.AddComponentParameter(19, "Candidate", Candidate.RunningMate);
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// A new fragment is built on each access. Its sequence numbers, 20 to 52, are literal and
        /// kept apart from those in BuildRenderTree so Blazor's diff can match frames between
        /// renders.
        /// </summary>
        private RenderFragment _content => __builder =>
        {
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "bg-color-white px-4 py-6 mud-elevation-5");

            // Each MudHidden with Invert shows its content only at its own breakpoint, so the four
            // together cover every width. Large-and-up and medium both use LargeBanner, small uses
            // SmallBanner, and extra small uses XsBanner.
            __builder.OpenComponent<MudHidden>(22);
            __builder.AddComponentParameter(23, "Breakpoint", Breakpoint.LgAndUp);
            __builder.AddComponentParameter(24, "Invert", true);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)(inner =>
            {
                inner.OpenComponent<LargeBanner>(26);
                inner.AddComponentParameter(27, "Candidate", Candidate);
                inner.AddComponentParameter(28, "HideParty", _hideParty);
                inner.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(29, "\r\n\r\n        ");

            __builder.OpenComponent<MudHidden>(30);
            __builder.AddComponentParameter(31, "Breakpoint", Breakpoint.Md);
            __builder.AddComponentParameter(32, "Invert", true);
            __builder.AddAttribute(33, "ChildContent", (RenderFragment)(inner =>
            {
                inner.OpenComponent<LargeBanner>(34);
                inner.AddComponentParameter(35, "Candidate", Candidate);
                inner.AddComponentParameter(36, "HideParty", _hideParty);
                inner.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(37, "\r\n\r\n        ");

            __builder.OpenComponent<MudHidden>(38);
            __builder.AddComponentParameter(39, "Breakpoint", Breakpoint.Sm);
            __builder.AddComponentParameter(40, "Invert", true);
            __builder.AddAttribute(41, "ChildContent", (RenderFragment)(inner =>
            {
                inner.OpenComponent<SmallBanner>(42);
                inner.AddComponentParameter(43, "Candidate", Candidate);
                inner.AddComponentParameter(44, "HideParty", _hideParty);
                inner.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(45, "\r\n\r\n        ");

            __builder.OpenComponent<MudHidden>(46);
            __builder.AddComponentParameter(47, "Breakpoint", Breakpoint.Xs);
            __builder.AddComponentParameter(48, "Invert", true);
            __builder.AddAttribute(49, "ChildContent", (RenderFragment)(inner =>
            {
                inner.OpenComponent<XsBanner>(50);
                inner.AddComponentParameter(51, "Candidate", Candidate);
                inner.AddComponentParameter(52, "HideParty", _hideParty);
                inner.CloseComponent();
            }));
            __builder.CloseComponent();

            __builder.CloseElement();
        };
    }
}
