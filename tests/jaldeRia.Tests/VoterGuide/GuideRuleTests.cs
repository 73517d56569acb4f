/*
 * Calls the guide and voter API services directly against the SiteApiFactory server to check how
 * what is remembered about a voter picks their next guide. The Guide helper builds a request from
 * just the fields a test needs, with the null-forgiving operator on the result. Each voter test
 * makes a fresh voter, so nothing left by other tests can shape its results.
 */
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Voter;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Tests.Site;
using Microsoft.Extensions.Logging.Abstractions;

namespace jaldeRia.Tests.VoterGuide;

/// <summary>The rules of the teltanix route that the guide pages rest on.</summary>
public class GuideRuleTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private readonly AptordeVikService _guides = new(factory.Api, NullLogger<AptordeVikService>.Instance);
    private readonly ApiVoterService _voters = new(NullLogger<ApiVoterService>.Instance, factory.Api);

    /// <summary>
    /// Arguments left out are sent as null, so the server sees only the type, the voter and
    /// whichever search value was given.
    /// </summary>
    private Task<VoterGuideModel> Guide(VoterGuideRequestType type, int voterK, string? address = null, int? elecK = null, string? state = null) =>
        _guides.GetVoterGuide(new VoterGuideRequestModel
            { VoterGuideRequestType = type, VoterK = voterK, SearchAddress = address, ElecK = elecK, StateK = state })!;

    [Fact]
    public async Task TheVotersAddressIsRememberedForTheirNextGuide()
    {
        var voter = await _voters.CreateOrGetVoter(new VoterRequestModel { UserAgent = "test" });
        // A new voter asking with no request type has nothing to go on, so the guide is expected
        // to be NoAddress.
        var before = await Guide(VoterGuideRequestType.None, voter.VoterK);

        var request = new VoterGuideRequestModel { VoterGuideRequestType = VoterGuideRequestType.AddressSearch, SearchAddress = "500 Congress Ave, Austin, TX 78701" };
        // The update carries only the voter's key, so the server has to attach the searched
        // address to that existing voter.
        var updated = await _guides.UpdateVoter(new UpdateVoterRequest { Request = request, Voter = new VoterRequestModel { VoterK = voter.VoterK } });
        var after = await Guide(VoterGuideRequestType.None, voter.VoterK);

        Assert.Equal(VoterGuideDisplayType.NoAddress, before.VoterGuideDisplayType);
        Assert.True(updated.HasAddress);
        // The later request gives no type or address, so ForAddress and the normalized Austin
        // address can only come from what the update stored.
        Assert.Equal((VoterGuideRequestType.ForAddress, "500 CONGRESS AVE, AUSTIN, TX 78701", "TX"),
            (after.VoterGuideRequest.VoterGuideRequestType, after.NormalizedAddress!.NormalizedAddress, after.USState!.StateK));
    }

    [Fact]
    public async Task AVoterWithoutAnAddressIsRememberedByTheStateOfTheElectionTheyViewed()
    {
        var voter = await _voters.CreateOrGetVoter(new VoterRequestModel { UserAgent = "test" });

        // Viewing election 104 with no address is expected to leave the voter remembered by that
        // election's state, TX.
        await Guide(VoterGuideRequestType.Eleck, voter.VoterK, elecK: 104);
        var next = await Guide(VoterGuideRequestType.None, voter.VoterK);

        Assert.Equal((VoterGuideRequestType.AllInState, "TX"), (next.VoterGuideRequest.VoterGuideRequestType, next.USState!.StateK));
    }

    [Fact]
    public async Task TheAttributedPartnerIsTheStatesActiveStatePartner()
    {
        var wisconsin = await Guide(VoterGuideRequestType.State, 0, state: "WI");
        var georgia = await Guide(VoterGuideRequestType.State, 0, state: "GA");

        Assert.Equal("WFA", wisconsin.StatePartner!.PartnerK);
        Assert.Equal(new[] { "GAPRAY" }, georgia.StatePartners.Select(p => p.PartnerK));
        // Georgia lists one partner, yet no partner is expected to be attributed for it.
        Assert.Null(georgia.StatePartner);
    }
}
