/*
 * Pairs a voter guide request with the voter data to update; both must be set.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Services.Voter;

namespace jaldeRia.Shared.Models;

public class UpdateVoterRequest
{
    public required VoterGuideRequestModel Request { get; set; }
    public required VoterRequestModel Voter { get; set; }
}
