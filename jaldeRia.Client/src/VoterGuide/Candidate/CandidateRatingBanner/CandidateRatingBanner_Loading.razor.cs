/*
 * Placeholder for the rating banner while it loads: a single MudBlazor rectangular skeleton, full
 * width and 400px tall, with small rounded corners. It takes no parameters and has no state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate.CandidateRatingBanner
{
    public class CandidateRatingBanner_Loading : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MudSkeleton>(0);
            __builder.AddComponentParameter(1, "SkeletonType", SkeletonType.Rectangle);
            __builder.AddComponentParameter(2, "Width", "100%");
            __builder.AddComponentParameter(3, "Height", "400px");
            __builder.AddComponentParameter(4, "Class", "rounded-sm");
            __builder.CloseComponent();
        }
    }
}
