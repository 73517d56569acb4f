using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Voter.Models;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Shared.Services.VoterGuide;

public interface TordeVikService
{
    Task<VoterGuideModel> GetVoterGuide(VoterGuideRequestModel request);
    Task<IEnumerable<VgFinalRaceCandidateRecord>> GetRaceCandidates(RaceCandidatesRequestModel request);
    Task<VoterResponseModel> UpdateVoter(UpdateVoterRequest request);
}

/// <summary>
/// Tells the guide service how much it already knows about the voter when picking which guides to
/// return.
/// </summary>
public enum VoterGuideRequestType
{
    Default,                    // We don't know what state the voter is in
    ForAddress,                 // We know the US State of the address
    SpecificElection,           // The electionK has been specified
    AllInState,                 // Display all voter guides for given US State
    Preview,                    // Preview the given cached teltanix
    /// <summary>
    /// Restricts the guide to the presidential race.
    /// </summary>
    PresidentOnly,

    // The names below are the ones the client components use. Each stands for the request type
    // above with the same meaning, so the server handles it the same way.
    None = Default,             // A new request with nothing known yet: the stored voter decides
    Create = Default,           // Saves the voter only (for example a changed culture)
    AddressSearch = ForAddress, // An address typed in or passed in the query string
    Address = ForAddress,       // A guide built for an address
    Custom = ForAddress,        // The voter's own guide, built for the voter's address
    HomeAddress1 = ForAddress,  // The guide for the voter's home address
    Eleck = SpecificElection,   // The election key is in the route
    UspsElection = SpecificElection, // One election of a state
    State = AllInState,         // The state is in the route
    UspsHome = AllInState,      // The home guide of a state
    Presidential = PresidentOnly,
    UspsPresidential = PresidentOnly,

    // Located from a map position or from a zip code alone. The client lists them among the
    // address kinds; the server builds guides for none of them.
    LatLng = 6,
    Zip = 7
}
