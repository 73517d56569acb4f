/*
 * Renders a loading placeholder: one rectangular MudSkeleton spanning the full width at a fixed
 * 175px height with slightly rounded corners. It takes no parameters and holds no state.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate;
/// <summary>
/// Derives from ComponentBase directly, so it has none of the IVG base class members.
/// </summary>
public class CandidateProfileMinCard_Loading : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSkeleton>(0);
        builder.AddComponentParameter(1, "SkeletonType", SkeletonType.Rectangle);
        builder.AddComponentParameter(2, "Width", "100%");
        builder.AddComponentParameter(3, "Height", "175px");
        builder.AddComponentParameter(4, "Class", "rounded-sm");
        builder.CloseComponent();
    }
}
