/*
 * Receives a cascaded VoterGuidePageContent value and adds no logic of its own to the component.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.OtherRacesOnBallotBlurb;
public partial class OtherRacesOnBallotBlurb : ComponentBase
{
    [CascadingParameter] private VoterGuidePageContent _pageContent { get; set; }
}
