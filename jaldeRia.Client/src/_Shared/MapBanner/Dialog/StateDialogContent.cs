using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.MapBanner.Dialog;

/// <summary>
/// Text for the state dialog, looked up under the class name. The coverage texts and
/// LatestStateInfo may hold the [[statename]] tag, which the dialog swaps for the state's name.
/// </summary>
public class StateDialogContent : IContents
{
    public required string FullCoverage { get; init; }
    public required string FederalAndStateWideCoverage { get; init; }
    public required string FederalOnlyCoverage { get; init; }
    public required string UpcomingElections { get; init; }
    public required string RecentElections { get; init; }
    public required string ComingSoonElections { get; init; }
    public required string Resources { get; init; }
    public required string RegisterToVote { get; init; }
    public required string GetAbsenteeBallot { get; init; }
    public required string FindYourPollingStation { get; init; }
    public required string LatestStateInfo { get; init; }
}
