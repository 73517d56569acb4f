/*
 * Renders the candidate research banner. When the grade allows a details link, the banner is
 * wrapped in a link that opens the candidate profile in a new tab; otherwise the same banner is
 * shown without a link. The candidate, election, race and query-string suffix all cascade from
 * ancestors. The banner body is one RenderFragment shared by both branches. It picks a large,
 * small or extra-small rating banner per screen breakpoint, always showing the party and hiding
 * the grade.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components.VoterGuide.Candidate
{
	public class CandidateResearchBanner : IVG_ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			// An ungraded candidate gets no link; the same rule gates the profile link
			// in the portrait.
			if (_candidate.GradeK.HasValue && IVG.Data.Models.VgFinal.CandidateModel.GetShouldShowDetailsLink(_candidate.GradeK.Value, _race, _election))
			{
				__builder.OpenComponent<IVG_Link>(0);
				// The profile URL is built from the candidate, race and election, plus the
				// QSSuffix cascade, which stays empty when no ancestor supplies it.
				__builder.AddComponentParameter(1, "Href", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Client.Components.VoterGuide.Candidate.CandidateHelper.GetCandidateProfileURL(_candidate, _race, _election, _qsSuffix)));
				// Target _blank opens the profile in a new browser tab, leaving the voter guide
				// page open.
				__builder.AddComponentParameter(2, "Target", (object)"_blank");
				__builder.AddComponentParameter(3, "Style", (object)"text-decoration: none !important;");
				__builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
				{
					__builder2.OpenElement(5, "div");
					// The hover-zoom wrapper exists only in the linked branch, so an unlinked
					// banner gets no hover effect.
					__builder2.AddAttribute(6, "class", "hover-zoom");
					__builder2.AddContent(7, _content);
					__builder2.CloseElement();
				}));
				__builder.CloseComponent();
			}
			else
			{
				// This is the same fragment as in the linked branch, so the banner looks the same
				// apart from the link and the zoom wrapper.
				__builder.AddContent(8, _content);
			}
		}

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalRaceCandidateRecord _candidate { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalElectionRecord _election { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalRaceRecord _race { get; set; } = default!;

		/// <summary>
		/// Matching happens by the name QSSuffix rather than by type, so other cascading strings
		/// don't bind here.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.CascadingParameter(Name = "QSSuffix")]
		private string _qsSuffix { get; set; } = "";

		/// <summary>
		/// The fragment reads _candidate each time it renders, so it always reflects the current
		/// cascaded candidate.
		/// </summary>
		private Microsoft.AspNetCore.Components.RenderFragment _content =>
			builder =>
			{
				builder.OpenElement(9, "div");
				builder.AddAttribute(10, "class", "bg-color-white px-4 py-6 mud-elevation-5");
				builder.OpenComponent<MudBlazor.MudHidden>(11);
				// With Invert, MudHidden shows its content only at the given breakpoint. Here the
				// large banner appears at large widths and up.
				builder.AddComponentParameter(12, "Breakpoint", MudBlazor.Breakpoint.LgAndUp);
				builder.AddComponentParameter(13, "Invert", true);
				builder.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder2) =>
				{
					builder2.OpenComponent<VoterGuide.Candidate.CandidateRatingBanner.LargeBanner>(15);
					builder2.AddComponentParameter(16, "Candidate", _candidate);
					builder2.AddComponentParameter(17, "HideParty", false);
					// All four variants pass ShowGrade false and HideParty false, so the banner
					// never shows the grade and always shows the party.
					builder2.AddComponentParameter(18, "ShowGrade", false);
					builder2.CloseComponent();
				}));
				builder.CloseComponent();
				builder.AddMarkupContent(19, "\r\n\r\n        ");
				builder.OpenComponent<MudBlazor.MudHidden>(20);
				// Medium widths also get the large banner. Lg-and-up, Md, Sm and Xs each cover a
				// separate range, so exactly one variant shows at any width.
				builder.AddComponentParameter(21, "Breakpoint", MudBlazor.Breakpoint.Md);
				builder.AddComponentParameter(22, "Invert", true);
				builder.AddAttribute(23, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder2) =>
				{
					builder2.OpenComponent<VoterGuide.Candidate.CandidateRatingBanner.LargeBanner>(24);
					builder2.AddComponentParameter(25, "Candidate", _candidate);
					builder2.AddComponentParameter(26, "HideParty", false);
					builder2.AddComponentParameter(27, "ShowGrade", false);
					builder2.CloseComponent();
				}));
				builder.CloseComponent();
				builder.AddMarkupContent(28, "\r\n\r\n        ");
				builder.OpenComponent<MudBlazor.MudHidden>(29);
				// Small widths switch to the compact banner.
				builder.AddComponentParameter(30, "Breakpoint", MudBlazor.Breakpoint.Sm);
				builder.AddComponentParameter(31, "Invert", true);
				builder.AddAttribute(32, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder2) =>
				{
					builder2.OpenComponent<VoterGuide.Candidate.CandidateRatingBanner.SmallBanner>(33);
					builder2.AddComponentParameter(34, "Candidate", _candidate);
					builder2.AddComponentParameter(35, "HideParty", false);
					builder2.AddComponentParameter(36, "ShowGrade", false);
					builder2.CloseComponent();
				}));
				builder.CloseComponent();
				builder.AddMarkupContent(37, "\r\n\r\n        ");
				builder.OpenComponent<MudBlazor.MudHidden>(38);
				// Extra-small widths get their own banner variant.
				builder.AddComponentParameter(39, "Breakpoint", MudBlazor.Breakpoint.Xs);
				builder.AddComponentParameter(40, "Invert", true);
				builder.AddAttribute(41, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder2) =>
				{
					builder2.OpenComponent<VoterGuide.Candidate.CandidateRatingBanner.XsBanner>(42);
					builder2.AddComponentParameter(43, "Candidate", _candidate);
					builder2.AddComponentParameter(44, "HideParty", false);
					builder2.AddComponentParameter(45, "ShowGrade", false);
					builder2.CloseComponent();
				}));
				builder.CloseComponent();
				builder.CloseElement();
			};
	}
}
