/*
 * Receives the voter guide and its page content as cascading values from an enclosing component
 * for rendering.
 */
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Models;

namespace jaldeRia.Client.Components.VoterGuide;

public partial class VoterGuidePublishedElection
{
    [CascadingParameter]
    public required VoterGuideModel _voterGuide { get; set; }
    
    [CascadingParameter]
    public required VoterGuidePageContent _voterGuidePageContent { get; set; }
}
