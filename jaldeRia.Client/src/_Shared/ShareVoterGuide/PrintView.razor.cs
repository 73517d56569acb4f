/*
 * Exposes what a voter guide print layout needs from a single PrintViewProps parameter. The
 * pass-through properties read Props on every access. Races, office levels and ballot measures
 * come from the voter guide's published election instead. The print option decides whether
 * selection checkboxes show and whether ballot measures are filtered by SelectedBallotMeasureKs.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.ShareOptions;
using jaldeRia.Shared.Utilities;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using IVG.Libs;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide
{
    public partial class PrintView : IVG_ComponentBase
    {
        [Parameter]
        public required PrintViewProps Props { get; set; }

        private VoterGuideModel VoterGuide => Props.VoterGuide;
        private string AddressLeadText => Props.AddressLeadText;
        private List<IEnumerable<VgFinalRaceCandidateRecord>> CandidateLists => Props.CandidateLists;
        private List<int> SelectedCanKs => Props.SelectedCanKs;
        private List<int> SelectedBallotMeasureKs => Props.SelectedBallotMeasureKs;
        private PrintOptions PrintOption => Props.PrintOption;
        /// <summary>
        /// True only for PrintAllCandidates, so every other option hides the checkboxes.
        /// </summary>
        private bool ShowCheckBox => Props.PrintOption == PrintOptions.PrintAllCandidates;
        /// <summary>
        /// A missing published election yields an empty sequence. Levels are sorted ascending by
        /// OfficeLevelK, and the sort is recomputed on each read.
        /// </summary>
        private IEnumerable<PoliticalOfficeLevelModel> OfficeLevels => (VoterGuide.BallotInfo.PublishedElection?.OfficeLevels ?? []).OrderBy(x => x.OfficeLevelK);
        private List<VgFinalRaceRecord> Races => VoterGuide.BallotInfo?.PublishedElection?.Races ?? [];
        private List<VgFinalBallotMeasureRecord> BallotMeasures => VoterGuide.BallotInfo?.PublishedElection?.BallotMeasures ?? [];

        private IEnumerable<VgFinalBallotMeasureRecord> GetBallotMeasuresToPrint()
        {
            if(PrintOption == PrintOptions.PrintAllCandidates)
            {
                return BallotMeasures;
            }
            // Keeps the measures whose key is in SelectedBallotMeasureKs, in their original order,
            // so an empty selection prints none.
            return BallotMeasures.Where(b => SelectedBallotMeasureKs.Contains(b.BallotMeasureK));
        }

        /// <summary>
        /// Bundles every input of PrintView into one parameter object, and all of its members must
        /// be set at construction.
        /// </summary>
        public class PrintViewProps
        {
            public required VoterGuideModel VoterGuide { get; set; }
            public required string AddressLeadText { get; set; }
            public required List<IEnumerable<VgFinalRaceCandidateRecord>> CandidateLists { get; set; }
            public required List<int> SelectedCanKs { get; set; }
            public required List<VgFinalBallotMeasureRecord> BallotMeasures { get; set; }
            public required List<int> SelectedBallotMeasureKs { get; set; }
            public required PrintOptions PrintOption { get; set; }
            public required string FooterText { get; set; }
        }
    }
}
