using jaldeRia.Client.Components._Shared.PreElectionChecklistBanner;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner;

public partial class InterestedInBanner : ComponentBase
{
    /// <summary>
    /// Dereferenced with "!" when the checklist is shown, so a teltanix must be cascaded from
    /// above.
    /// </summary>
    [CascadingParameter] VoterGuideModel? _voterGuide { get; set; }

    /// <summary>
    /// Chooses the "next steps" heading plus the checklist, or just the "interested in" heading.
    /// </summary>
    [Parameter] public required bool IncludePreelectionChecklist { get; set; }
}
