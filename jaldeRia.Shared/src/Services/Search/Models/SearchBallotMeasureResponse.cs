/*
 * One ballot measure hit from a search, with its election and state. The election and state names
 * stay settable after creation, while every other member is init-only.
 */
namespace jaldeRia.Shared.Services.Search.Models
{
    public class SearchBallotMeasureResponse
    {
        public required int BallotMeasureK { get; init; }
        public required int ElecK { get; init; }
        public required string ElectionName { get; set; }
        public required string ElectionStateK { get; init; }
        public required string ElectionStateName { get; set; }
        public required DateTime ElecDay { get; init; }
        public required string BallotMeasureText { get; init; }
    }
}
