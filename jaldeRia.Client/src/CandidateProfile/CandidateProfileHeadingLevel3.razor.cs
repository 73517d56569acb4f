/*
 * Parameters for a level-three heading: a required Text and an optional Count that may be null.
 */
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.CandidateProfile;

public partial class CandidateProfileHeadingLevel3
{
    [Parameter, EditorRequired]
    public required string Text { get; set; }

    [Parameter]
    public int? Count { get; set; }
}
