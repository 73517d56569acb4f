/*
 * Renders a candidate's portrait column as a vertically and horizontally centred stack. From top
 * to bottom it holds an optional winner-status chip, the name with an optional party and state
 * line, a 142-pixel square photo, a partner endorsement icon, and a profile-link caption that
 * appears only when the grade allows it. Candidate and HideParty come from the parent, while
 * election, race and page content cascade from ancestors. Those cascaded values feed the
 * CandidateHelper and CandidateModel calls that derive the state text and the link decision. The
 * culture held in AppState picks which localized winner-status text is shown.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components.VoterGuide.Candidate
{
	public class CandidateProfilePortrait : IVG_ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<MudBlazor.MudStack>(0);
			// Spacing 3, full height and centring on both axes keep the contents centred in
			// whatever height the parent gives this column.
			__builder.AddComponentParameter(1, "Spacing", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(3));
			__builder.AddComponentParameter(2, "Style", (object)"height: 100%;");
			__builder.AddComponentParameter(3, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.AlignItems>>(new global::System.Nullable<global::MudBlazor.AlignItems>(global::MudBlazor.AlignItems.Center)));
			__builder.AddComponentParameter(4, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.Justify>>(new global::System.Nullable<global::MudBlazor.Justify>(global::MudBlazor.Justify.Center)));
			__builder.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
			{
				// The chip shows only when the status code has non-whitespace text; a null code
				// hides it.
				if (!string.IsNullOrEmpty(Candidate.WinnerStatus.WinnerStatusCode?.Trim()))
				{
					__builder2.OpenElement(6, "div");
					__builder2.OpenComponent<global::MudBlazor.MudChip<string>>(7);
					// The chip's inline style is derived from the status colour by
					// CandidateHelper, so the colour mapping lives there and not in this
					// component.
					__builder2.AddComponentParameter(8, "Style", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Client.Components.VoterGuide.Candidate.CandidateHelper.GetWinnerStatusChipStyle(Candidate.WinnerStatus.Color)));
					__builder2.AddAttribute(9, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
					{
						// The localized status text goes through AsMarkupString, so it is added as
						// markup, while the name below is added as plain content.
						__builder3.AddContent(10, global::jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(Candidate.WinnerStatus.Text(AppState.MrCulture)));
					}));
					__builder2.CloseComponent();
					__builder2.CloseElement();
				}
				// This div wraps both the name and the party line, so they stay one block whether
				// or not the party line is hidden.
				__builder2.OpenElement(11, "div");
				__builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(12);
				__builder2.AddComponentParameter(13, "Align", (object)global::MudBlazor.Align.Center);
				__builder2.AddAttribute(14, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
				{
					__builder3.OpenElement(15, "strong");
					__builder3.AddAttribute(16, "class", "color-primary-900");
					__builder3.AddContent(17, Candidate.FullName);
					__builder3.CloseElement();
				}));
				__builder2.CloseComponent();
				// Setting HideParty drops the whole subtitle, including the state text as well as
				// the party.
				if (!HideParty)
				{
					__builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(18);
					__builder2.AddComponentParameter(19, "Align", (object)global::MudBlazor.Align.Center);
					__builder2.AddComponentParameter(20, "Typo", (object)global::MudBlazor.Typo.subtitle1);
					__builder2.AddAttribute(21, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
					{
						__builder3.AddContent(22, Candidate.PoliticalParty.Text);
						// This whitespace sits between the party text and the state text so the
						// two values don't run together in the output.
						__builder3.AddMarkupContent(23, "\r\n                ");
						// The state text is derived from the cascaded race and election, so both
						// must be supplied by an ancestor before this renders.
						__builder3.AddContent(24, Client.Components.VoterGuide.Candidate.CandidateHelper.GetCandidateState(_race, _election));
					}));
					__builder2.CloseComponent();
				}
				__builder2.CloseElement();
				__builder2.AddMarkupContent(25, "\r\n    ");
				__builder2.OpenComponent<global::MudBlazor.MudImage>(26);
				__builder2.AddComponentParameter(27, "Class", (object)"rounded-lg");
				__builder2.AddComponentParameter(28, "Src", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Candidate.PhotoUrl));
				__builder2.AddComponentParameter(29, "Width", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<int>>(new global::System.Nullable<int>(142)));
				__builder2.AddComponentParameter(30, "Height", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<int>>(new global::System.Nullable<int>(142)));
				// The HTML loading="lazy" attribute lets the browser defer fetching photos that
				// are off screen, which matters when many portraits render in a list.
				__builder2.AddComponentParameter(31, "UserAttributes", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.Dictionary<string, object>>(new global::System.Collections.Generic.Dictionary<string, object>
				{
					["loading"] = (object)"lazy"
				}));
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(32, "\r\n    ");
				__builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.PartnerEndorsementIcon>(33);
				// The partner key comes from the current voter in AppState, so the icon shown
				// depends on who is viewing as well as on the candidate.
				__builder2.AddComponentParameter(34, "PartnerK", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AppState.Voter.mrPartnerK));
				__builder2.AddComponentParameter(35, "Candidate", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::IVG.Data.Records.VGFinal.ICandidateBasic>(Candidate));
				__builder2.CloseComponent();
				// The link is omitted when the candidate has no grade. The same rule gates the
				// research banner, so the link text and the banner link appear together.
				if (Candidate.GradeK.HasValue && IVG.Data.Models.VgFinal.CandidateModel.GetShouldShowDetailsLink(Candidate.GradeK.Value, _race, _election))
				{
					// This is styled, underlined text with no navigation of its own.
					__builder2.OpenComponent<global::MudBlazor.MudText>(36);
					__builder2.AddComponentParameter(37, "Typo", (object)global::MudBlazor.Typo.body2);
					__builder2.AddComponentParameter(38, "Align", (object)global::MudBlazor.Align.Center);
					__builder2.AddComponentParameter(39, "Style", (object)"text-decoration: underline;");
					__builder2.AddAttribute(40, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
					{
						// The caption text comes from the cascaded page content and is added as
						// markup.
						__builder3.AddContent(41, global::jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_pageContent.ViewCandidateProfileLink));
					}));
					__builder2.CloseComponent();
				}
			}));
			__builder.CloseComponent();
		}

		/// <summary>
		/// Rendering reads Candidate.WinnerStatus, FullName and PhotoUrl without a null check, so
		/// the parent must always supply this parameter.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.Parameter]
		public VgFinalRaceCandidateRecord Candidate { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.Parameter]
		public bool HideParty { get; set; }

		/// <summary>
		/// This is matched by type to the nearest ancestor that cascades a VgFinalElectionRecord.
		/// Along with the race, it feeds both the state text and the link decision.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalElectionRecord _election { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalRaceRecord _race { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VoterGuidePageContent _pageContent { get; set; } = default!;
	}
}
