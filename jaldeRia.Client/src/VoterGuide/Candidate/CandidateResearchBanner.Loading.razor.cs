/*
 * Renders a full-width, 175-pixel-tall rectangular skeleton with small rounded corners as a
 * placeholder for the research banner. It takes no parameters and reads no state.
 */
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.VoterGuide.Candidate
{
	public class CandidateResearchBanner_Loading : ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<MudBlazor.MudSkeleton>(0);
			__builder.AddComponentParameter(1, "SkeletonType", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.SkeletonType>(global::MudBlazor.SkeletonType.Rectangle));
			__builder.AddComponentParameter(2, "Width", (object)"100%");
			__builder.AddComponentParameter(3, "Height", (object)"175px");
			__builder.AddComponentParameter(4, "Class", (object)"rounded-sm");
			__builder.CloseComponent();
		}
	}
}
