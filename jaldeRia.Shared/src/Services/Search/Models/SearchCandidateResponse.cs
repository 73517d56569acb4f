/*
 * One candidate hit from a search, tying the candidate to a race and an election. Every member
 * must be set in the object initializer, and only ElectionName and ElectionStateName can change
 * afterwards.
 */
namespace jaldeRia.Shared.Services.Search.Models
{
    public class SearchCandidateResponse
    {
        public required int CanK { get; init; }
        public required string Fullname { get; init; }
        public required int ElecK { get; init; }
        public required string ElectionName { get; set; }
        public required DateTime ElecDay { get; init; }
        public required int RaceK { get; init; }
        public required string RaceName { get; init; }
        public required string ElectionStateK { get; init; }
        public required string PartyK { get; init; }

        public required string ElectionStateName { get; set; }
    }
}
