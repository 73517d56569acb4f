/*
 * Code-behind for a Blazor component that groups races under a title and pairs each race with its
 * candidate list.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public partial class OfficeLevel : IVG_ComponentBase
{
    [Parameter, EditorRequired] public required string Title { get; set; }
    [Parameter, EditorRequired] public required IEnumerable<VgFinalRaceRecord> Races { get; set; }
    [Parameter, EditorRequired] public required IEnumerable<IEnumerable<VgFinalRaceCandidateRecord>> CandidateLists { get; set; }
    [Parameter] public List<int> SelectedCanKs { get; set; } = [];
    [Parameter, EditorRequired] public required Func<int, Task> OnCandidateClick { get; set; }

    /// <summary>
    /// Matches on the first record's ElecK and RaceK. Single throws when no list or several lists
    /// match, and First throws on an empty list, so each list must be non-empty and belong to one
    /// race.
    /// </summary>
    IEnumerable<VgFinalRaceCandidateRecord> GetMatchingCandidateList(VgFinalRaceRecord race)
    {
        return CandidateLists
            .Single(candidateList =>
            {
                // Materialized once so both First calls read one list.
                var candidateListAsList = candidateList.ToList();
                return candidateListAsList.First().ElecK == race.ElecK &&
                       candidateListAsList.First().RaceK == race.RaceK;
            });
    }
}
