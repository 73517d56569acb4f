/*
 * Request for a race's candidates keyed by election and race, with an optional primary party and a
 * ClearCache flag that defaults to false.
 */
namespace jaldeRia.Shared.Models;

public class RaceCandidatesRequestModel
{
    public required int ElecK { get; set; }
    public required int RaceK { get; set; } 
    public string? PrimaryPartyK { get; set; }
    public bool ClearCache { get; set; } = false;
}
