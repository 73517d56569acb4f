/*
 * Checks the place routes through the raw API client: address normalization and street suggestions
 * from the stubbed address service, the voting districts of one address on two dates, and state
 * lookup by key. API responses come wrapped, so the tests read Data, which is null when an address
 * cannot be placed.
 */
using jaldeRia.Tests.Site;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models;
using IVG.Data.Models.VgCache;
using IVG.Libs.VotingDistricts;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Services.USState;

namespace jaldeRia.Tests.Elections;

public class PlaceRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    [Fact]
    public async Task AddressesAreNormalizedAndSuggestedFromTheStoresStreets()
    {
        var normalized = await factory.Api.GetAsync<NormalizedAddressModel>(ApiRoute.GetNormalizedAddress("100 n water street milwaukee wi"));
        var unknown = await factory.Api.GetAsync<NormalizedAddressModel>(ApiRoute.GetNormalizedAddress("1 Elm Rd, Springfield"));
        var suggested = await factory.Api.GetAsync<IEnumerable<string>>(ApiRoute.GetAddress("800 stat", "43.04,-87.9"));

        // The lowercase, abbreviated-free input comes back uppercased with "street" shortened to
        // ST and the ZIP code added, and as a full match.
        Assert.Equal(("100 N WATER ST, MILWAUKEE, WI 53202", false), (normalized.Data!.NormalizedAddress, normalized.Data.PartialMatch));
        Assert.Null(unknown.Data);
        Assert.Equal(new[] { "800 STATE ST, MILWAUKEE, WI 53202" }, suggested.Data);
    }

    [Fact]
    public async Task DistrictsFollowTheAddressAndTheDate()
    {
        // Posts the same address with the given date and returns its Wisconsin assembly district;
        // Single fails if the response holds none or several.
        async Task<string> Assembly(DateTime date) =>
            (await factory.Api.PostAsync<List<VotingDistrictModel>>(ApiRoute.VotingDistrict,
                new VotingDistrictRequestModel { Address = "2000 Monroe St, Madison, WI 53711", Date = date }))
            .Data!.Single(d => d.OfficeTypeK == OfficeType.WIAssemblyDistrict).VotingDistrict;

        // The same address lies in district 77 in mid-2026 but 78 in mid-2027, so the district
        // service must choose boundaries by date.
        Assert.Equal("77", await Assembly(new DateTime(2026, 6, 1)));
        Assert.Equal("78", await Assembly(new DateTime(2027, 6, 1)));
    }

    [Fact]
    public async Task StatesAreFoundByKey()
    {
        var states = factory.Get<IApiUSStateService>();

        // Lowercase "wi" finds Wisconsin, so keys match regardless of case.
        Assert.Equal("Wisconsin", (await states.Get("wi")).Text);
        // ThrowsAsync requires exactly Exception, not a subclass of it.
        await Assert.ThrowsAsync<Exception>(() => states.Get("ZZ"));
    }
}
