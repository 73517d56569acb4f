/*
 * One election hit from a search, with counts per office level. Each OfficeLevelCountItem pairs an
 * office level's text with a count, and RaceCounts and BallotMeasureCounts hold lists of these.
 * Although both lists start empty, required still makes every initializer set them.
 */
namespace jaldeRia.Shared.Services.Search.Models
{
    public class SearchElectionsResponse
    {
        public class OfficeLevelCountItem
        {
            public required string OfficeLevelText { get; init; }
            public required int Count { get; init; }
        }

        public required int ElecK { get; init; }
        public required string Text { get; init; }
        public required string ElectionStateName { get; set; }
        public required string ShortName { get; set; }
        public required DateTime ElecDay { get; init; }
        public required string StateK { get; init; }
        public required List<OfficeLevelCountItem> RaceCounts { get; set; } = new();
        public required List<OfficeLevelCountItem> BallotMeasureCounts { get; set; } = new();
    }

}
