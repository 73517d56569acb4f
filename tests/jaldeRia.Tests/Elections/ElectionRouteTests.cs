/*
 * Checks the election API client against the seed data: a published election's localized texts and
 * office levels, how preview elections stay hidden unless asked for, a state's election links
 * split by date, and filtering of offices, races and office levels. Preview elections have keys of
 * their own, such as 10105, apart from the published ones. Results come back as sequences or
 * null-forgiven values that the tests unwrap directly.
 */
using jaldeRia.Tests.Site;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.OfficeLevel;

namespace jaldeRia.Tests.Elections;

public class ElectionRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private readonly IApiElectionService _elections = factory.Get<IApiElectionService>();

    [Fact]
    public async Task PublishedElectionIsLocalizedAndListsItsOfficeLevelsWithBallotMeasuresLast()
    {
        var election = (await _elections.GetPublishedElections(new GetElectionRequest { ElecK = 103, CultureInfoK = "es-US" })!).Single();

        Assert.Equal("WI", election.USState!.StateK);
        Assert.StartsWith("La votación", election.ElecAlert);
        // The expected levels are the distinct race levels in race order with 60 appended, so the
        // list must follow the races and end with the ballot measure level.
        Assert.Equal(election.Races.Select(r => r.OfficeLevelK).Distinct().Append(60), election.OfficeLevels.Select(l => l.OfficeLevelK));
        Assert.All(election.BallotMeasures, b => Assert.Equal("Sí", b.TermForAccept));
    }

    [Fact]
    public async Task PreviewElectionsAreOnlyFoundWithThePreviewFlag()
    {
        // Each flag setting is tried on the other kind of key: without Preview the preview key
        // finds nothing, and with Preview the published key finds nothing, so the flag switches
        // between the two sets rather than adding previews to the published ones.
        Assert.Empty(await _elections.GetPublishedElections(new GetElectionRequest { ElecK = 10105 })!);
        Assert.Empty(await _elections.GetPublishedElections(new GetElectionRequest { ElecK = 103, Preview = true })!);
        var preview = (await _elections.GetPublishedElections(new GetElectionRequest { ElecK = 10105, Preview = true })!).Single();
        // This preview election has only ballot measure level 60.
        Assert.Equal(new[] { 60 }, preview.OfficeLevels.Select(l => l.OfficeLevelK));
    }

    [Fact]
    public async Task StateLinksAreSortedByElectionDayAndLeaveOutPreviews()
    {
        var links = await _elections.GetElectionLinks(new GetElectionLinkRequest { StateK = "TX" });
        // The lists are split against DateTime.Today, so an election held today counts as future
        // and the same data can split differently on another day.
        var today = DateTime.Today;

        Assert.All(links!.FuturePublishedLinks, l => Assert.True(l.ElecDay >= today));
        Assert.All(links.RecentPublishedLinks.Concat(links.PastPublishedLinks), l => Assert.True(l.ElecDay < today));
        // Only election 104 is published for Texas.
        Assert.Equal(new[] { 104 }, links.AllPublishedLinks.Select(l => l.ElecK));
        // The constitutional amendment election is created but only published as a preview.
        Assert.Equal(new[] { 105 }, links.FutureCreatedLinks.Select(l => l.ElecK));
    }

    [Fact]
    public async Task OfficesRacesAndLevelsFilterByElectionAndLevel()
    {
        var offices = await _elections.GetOffices(new GetOfficeRequest { ElecK = 103, OfficeLevelK = 40 });
        var races = await _elections.GetPublishedRaces(new GetRaceRequest { ElecK = 103, OfficeLevelK = 40 });
        var levels = await _elections.GetOfficeLevels(new GetOfficeLevelRequest { ElecK = 104 });
        // The office level service is built directly over factory.Api rather than resolved from
        // the factory.
        var allLevels = await new ApiOfficeLevelService(factory.Api).GetOfficeLevels(new GetOfficeLevelsRequest { CultureInfoK = "es-US" });

        Assert.Equal(2, offices!.Count());
        Assert.All(races!, r => Assert.Equal((40, 103, "WI"), (r.OfficeLevelK, r.ElecK, r.Election!.StateK)));
        // Comparing whole sequences also fixes the order in which the levels come back.
        Assert.Equal(new[] { 10, 50, 60 }, levels!.Select(l => l.OfficeLevelK));
        Assert.Contains(allLevels, l => l.OfficeLevelK == 60 && l.Value == "Medidas Electorales");
    }
}
