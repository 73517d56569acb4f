/*
 * Supplies a print component with the candidates to show for each race. Each race is matched to
 * its list in CandidateLists by election and race key. That list is narrowed to SelectedCanKs
 * unless every candidate is to be printed.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.ShareOptions;
using jaldeRia.Shared.Utilities;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide
{
    public partial class OfficeLevelPrintView : IVG_ComponentBase
    {
        [Parameter]
        public required string Title { get; set; }

        [Parameter]
        public required IEnumerable<VgFinalRaceRecord> Races { get; set; }

        [Parameter]
        public required IEnumerable<IEnumerable<VgFinalRaceCandidateRecord>> CandidateLists { get; set; }

        [Parameter]
        public Action<int>? OnCandidateClick { get; set; }

        [Parameter]
        public required PrintOptions PrintOption { get; set; }

        [Parameter]
        public List<int> SelectedCanKs { get; set; } = [];

        private IEnumerable<VgFinalRaceCandidateRecord> GetMatchingCandidateList(VgFinalRaceRecord race)
        {
            // A list is identified by its first record's ElecK and RaceK, so every inner list must
            // be non-empty. Single throws unless exactly one list matches the race.
            var candidates = CandidateLists.Single(candidateList =>
            {
                var list = candidateList.ToList();
                return list.First().ElecK == race.ElecK && list.First().RaceK == race.RaceK;
            });
            if (PrintOption == PrintOptions.PrintAllCandidates)
            {
                return candidates;
            }
            // Candidates keep their original order, and an empty SelectedCanKs yields no
            // candidates.
            return candidates.Where(c => SelectedCanKs.Contains(c.CanK));
        }
    }
}
