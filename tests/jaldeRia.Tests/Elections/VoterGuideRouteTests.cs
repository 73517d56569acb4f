/*
 * Builds voter guides through AptordeVikService, made directly over the factory's API client with
 * a logger that discards output, and checks which display each request type yields: state guides
 * that are coming soon or still being worked on, an address guide cut down to the voter's
 * districts, invalid addresses, preview and presidential guides, and race candidates with running
 * mates and primary parties. Guide wraps the request model so each test sets only the fields its
 * request type uses.
 */
using jaldeRia.Tests.Site;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.VoterGuide;
using Microsoft.Extensions.Logging.Abstractions;

namespace jaldeRia.Tests.Elections;

public class VoterGuideRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private readonly AptordeVikService _guides = new(factory.Api, NullLogger<AptordeVikService>.Instance);

    private Task<VoterGuideModel> Guide(VoterGuideRequestType type, string? state = null, string? address = null, int? elecK = null, int? year = null) =>
        _guides.GetVoterGuide(new VoterGuideRequestModel
            { VoterGuideRequestType = type, StateK = state, SearchAddress = address, ElecK = elecK, Year = year })!;

    [Fact]
    public async Task StatesWithoutPublishedGuidesShowComingSoonOrWorkingOn()
    {
        // Texas is named in full and Georgia by key; the Texas guide still comes back with key TX,
        // so both forms are accepted.
        var texas = await Guide(VoterGuideRequestType.AllInState, state: "Texas");
        var georgia = await Guide(VoterGuideRequestType.AllInState, state: "GA");

        // Texas carries created election 105, whose published form exists only as a preview, so
        // its guide shows coming soon.
        Assert.Equal((VoterGuideDisplayType.ComingSoon, 105, "TX"), (texas.VoterGuideDisplayType, texas.BallotInfo.CreatedElection!.ElecK, texas.USState!.StateK));
        Assert.Equal((VoterGuideDisplayType.WorkingOn, "GA"), (georgia.VoterGuideDisplayType, georgia.USState!.StateK));
    }

    [Fact]
    public async Task AnAddressGuideKeepsOnlyTheRacesAndMeasuresOfTheVotersDistricts()
    {
        // The Madison address is placed into its districts, and election 103 is cut down to the
        // races and measures of those districts.
        var madison = await Guide(VoterGuideRequestType.ForAddress, address: "2000 Monroe St, Madison, WI 53711", elecK: 103);
        var election = madison.BallotInfo.PublishedElection!;

        Assert.Equal("2000 MONROE ST, MADISON, WI 53711", madison.NormalizedAddress!.NormalizedAddress);
        // Only races 1031, 1032 and 1035 and measures 2031 and 2032 remain, and the office levels
        // shrink to 20, 40, 55 and 60.
        Assert.Equal(new[] { 1031, 1032, 1035 }, election.Races.Select(r => r.RaceK));
        Assert.Equal(new[] { 2031, 2032 }, election.BallotMeasures.Select(b => b.BallotMeasureK));
        Assert.Equal(new[] { 20, 40, 55, 60 }, election.OfficeLevels.Select(l => l.OfficeLevelK));
    }

    [Fact]
    public async Task AnAddressThatCannotBePlacedIsInvalid()
    {
        // An address without a house number can only partly match, and that counts as invalid just
        // like an address the normalizer does not know.
        var partial = await Guide(VoterGuideRequestType.ForAddress, address: "State St, Madison, WI");
        var unknown = await Guide(VoterGuideRequestType.ForAddress, address: "1 Elm Rd, Springfield");

        Assert.Equal(VoterGuideDisplayType.InvalidAddress, partial.VoterGuideDisplayType);
        Assert.Equal(VoterGuideDisplayType.InvalidAddress, unknown.VoterGuideDisplayType);
    }

    [Fact]
    public async Task PreviewAndPresidentialGuidesFindTheirElections()
    {
        var preview = await Guide(VoterGuideRequestType.Preview, elecK: 10105);
        var presidential = await Guide(VoterGuideRequestType.PresidentOnly, year: 2026);

        // The preview takes its state from the created election (its key less 10000).
        Assert.Equal((10105, 105, "TX"), (preview.BallotInfo.PublishedElection!.ElecK, preview.BallotInfo.CreatedElection!.ElecK, preview.USState!.StateK));
        // The presidential guide for 2026 finds an election with state key "--" that holds only
        // office level 5.
        Assert.Equal(("--", 5), (presidential.BallotInfo.PublishedElection!.StateK, presidential.BallotInfo.PublishedElection.OfficeLevels.Single().OfficeLevelK));
    }

    [Fact]
    public async Task RaceCandidatesNestRunningMatesAndFollowThePrimaryParty()
    {
        // Election 100's race 1001 lists three top-level candidates; running mates are nested
        // under them instead of being listed.
        var presidential = (await _guides.GetRaceCandidates(new RaceCandidatesRequestModel { ElecK = 100, RaceK = 1001 })).ToList();
        // The same primary race gives three Republicans and no Democrats, so PrimaryPartyK filters
        // the candidates by party.
        var republicans = await _guides.GetRaceCandidates(new RaceCandidatesRequestModel { ElecK = 104, RaceK = 1041, PrimaryPartyK = "REP" });
        var noDemocrats = await _guides.GetRaceCandidates(new RaceCandidatesRequestModel { ElecK = 104, RaceK = 1041, PrimaryPartyK = "DEM" });

        Assert.Equal(new[] { 10001, 10003, 10005 }, presidential.Select(c => c!.CanK));
        Assert.True(presidential[0]!.RunningMate!.IsRunningMateCandidate);
        Assert.Equal(3, republicans.Count());
        Assert.Empty(noDemocrats);
    }

    [Fact]
    public async Task BallotMeasureComesWithItsElectionAndSections()
    {
        // Asking in es-US brings the Spanish ballot language along with the measure's election,
        // state and section flags.
        var measure = (await factory.Get<IApiElectionService>().GetBallotMeasures(
            new GetBallotMeasureRequest { BallotMeasureK = 2031, ElecK = 103, CultureInfoK = "es-US" })!).Single();

        Assert.Equal("WI", measure.Election!.USState!.StateK);
        Assert.True(measure.HaveArguments && measure.HaveEndorsements && measure.HaveFinancialData && measure.HaveOtherInformation);
        Assert.StartsWith("¿Deberá la constitución", measure.BallotLanguage);
        // Exactly two of the measure's endorsers are for it.
        Assert.Equal(2, measure.Endorsers.Count(e => e.IsFor));
    }
}
