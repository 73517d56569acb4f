/*
 * Renders a candidate's portrait inside a link to that candidate's profile page, whose address
 * CandidateHelper builds from the candidate, the cascaded race and election, and the named
 * query-string suffix. The link holds a white, padded stack with one CandidateProfilePortrait,
 * which receives Candidate and HideParty directly. The portrait reads its race, election and page
 * content from the cascade itself, so this card must render under ancestors that cascade all
 * three. Unlike the research banner, the card links whether or not the candidate has a grade.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components.VoterGuide.Candidate
{
	/// <summary>
	/// Clickable card that wraps the portrait in a link to the candidate profile, opened in a new
	/// tab.
	/// </summary>
	public class CandidateProfilePortraitCard : IVG_ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<Client.Components._Shared.IVG_Link>(0);
			// The cascaded query-string suffix defaults to empty when no ancestor supplies
			// "QSSuffix", giving a URL without extra parameters.
			__builder.AddComponentParameter(1, "Href", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Client.Components.VoterGuide.Candidate.CandidateHelper.GetCandidateProfileURL(Candidate, _race, _election, _qsSuffix)));
			// "_blank" opens the profile in a new browsing context, leaving the voter guide page
			// open.
			__builder.AddComponentParameter(2, "Target", (object)"_blank");
			__builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
			{
				__builder2.OpenComponent<global::MudBlazor.MudStack>(4);
				__builder2.AddComponentParameter(5, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.AlignItems>>(new global::System.Nullable<global::MudBlazor.AlignItems>(global::MudBlazor.AlignItems.Center)));
				// The stack is a column at 100% height, so SpaceAround spreads any spare height
				// evenly above and below the portrait rather than pinning it to the top.
				__builder2.AddComponentParameter(6, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.Justify>>(new global::System.Nullable<global::MudBlazor.Justify>(global::MudBlazor.Justify.SpaceAround)));
				__builder2.AddComponentParameter(7, "Class", (object)"bg-color-white pa-4");
				__builder2.AddComponentParameter(8, "Style", (object)"height: 100%;");
				__builder2.AddAttribute(9, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
				{
					// Race and election are not passed down; the inner portrait gets them from the
					// same cascade this card reads.
					__builder3.OpenComponent<global::jaldeRia.Client.Components.VoterGuide.Candidate.CandidateProfilePortrait>(10);
					// When true, the portrait drops both the party and the state line.
					__builder3.AddComponentParameter(11, "HideParty", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(HideParty));
					__builder3.AddComponentParameter(12, "Candidate", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::IVG.Data.Records.VGFinal.VgFinalRaceCandidateRecord>(Candidate));
					__builder3.CloseComponent();
				}));
				__builder2.CloseComponent();
			}));
			__builder.CloseComponent();
		}

		[global::Microsoft.AspNetCore.Components.Parameter]
		public VgFinalRaceCandidateRecord Candidate { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.Parameter]
		public bool HideParty { get; set; }

		/// <summary>
		/// Matched by type, so a missing ancestor value leaves this null when the URL is built.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalElectionRecord _election { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private VgFinalRaceRecord _race { get; set; } = default!;

		/// <summary>
		/// Only a cascade named "QSSuffix" binds here; an unnamed string cascade is ignored.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.CascadingParameter(Name = "QSSuffix")]
		private string _qsSuffix { get; set; } = "";
	}
}
