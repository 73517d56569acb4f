/*
 * Holds yearly research statistics and projections as init-only nullable counts, so a figure that
 * was never supplied stays null rather than zero. The state collections default to empty lists, so
 * readers can enumerate them without null checks; only StateStats can be reassigned after
 * construction.
 */
using jaldeRia.Shared.Utilities.Const;
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Models;

public class IVG_ResearchStats
{

    public int? Year { get; init; }
    public int? CandidatesResearched { get; init; }
    public int? RacesCovered { get; init; }
    public int? HoursResearch { get; init; }
    public int? VotersInformed { get; init; }
    public int? DonationRecords { get; init; }
    public int? EndorsementsSourced { get; init; }
    public int? ScoreCards { get; init; }
    public int? Panelists { get; init; }


    /// <summary>
    /// Projected figures sit beside the actual ones, and nothing here links or checks the two
    /// against each other.
    /// </summary>
    public int? ProjectedCandidatesResearched { get; init; }
    public int? ProjectedRacesCovered { get; init; }
    public int? ProjectedPanelistsNeeded { get; init; }
    public int? ProjectedHoursResearch { get; init; }
    public int? ProjectedVotersInformed { get; init; }

    public IEnumerable<UsState> StatesCoveredLegislatively { get; init; } = new List<UsState>();
    public IEnumerable<UsState> ProjectedStatesCoveredLegislatively { get; init; } = new List<UsState>();
    public IEnumerable<UsState> ProjectedStatesCoveredStatewide { get; init; } = new List<UsState>();
    public IEnumerable<USStateElectionDataLiteModel> StateStats { get; set; } = new List<USStateElectionDataLiteModel>();

}
