/*
 * Builds the choices the share dialog hands to the print tab and renders PrintPage from them. The
 * guide and each race's candidate list are fetched through the client's TordeVikService, packed as
 * PrintViewProps, and served to the page through a bunit setup of localStorage.getItem. The test
 * then checks that only the chosen candidate and measure appear.
 */
using System.Text.Json;
using Bunit;
using jaldeRia.Client.Components._Shared.ShareVoterGuide;
using jaldeRia.Client.Components.Print;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.ShareOptions;
using jaldeRia.Shared.Services.VoterGuide;
using jaldeRia.Tests.Site;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Tests.VoterGuide;

public class PrintPageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    [Fact]
    public async Task ThePrintPageShowsOnlyTheChosenCandidatesAndMeasuresOfTheSharedBallot()
    {
        await using var site = new TestSite(factory);
        var guides = site.Services.GetRequiredService<TordeVikService>();
        var guide = await guides.GetVoterGuide(new VoterGuideRequestModel
            { VoterGuideRequestType = VoterGuideRequestType.AddressSearch, SearchAddress = "2000 Monroe St, Madison, WI 53711", ElecK = 103 });
        var election = guide.BallotInfo.PublishedElection!;
        // Task.WhenAll returns its results in the order of the races, so candidateLists[0] belongs
        // to the first race.
        var candidateLists = (await Task.WhenAll(election.Races.Select(race =>
            guides.GetRaceCandidates(new RaceCandidatesRequestModel { ElecK = race.ElecK, RaceK = race.RaceK })))).ToList();
        var superintendent = candidateLists[0].ToList();

        // What the share dialog leaves in local storage for the print tab: the choices, as gzipped JSON.
        var props = new PrintView.PrintViewProps
        {
            VoterGuide = guide, AddressLeadText = "Ballot for:", CandidateLists = candidateLists, FooterText = "footer",
            PrintOption = PrintOptions.PrintSelectedOnly, SelectedCanKs = [superintendent[0].CanK],
            BallotMeasures = election.BallotMeasures, SelectedBallotMeasureKs = [2032],
        };
        // The props are serialized to JSON, compressed, and that result is serialized again, which
        // is the form the page is expected to read back.
        var stored = JsonSerializer.Serialize(IVG.Libs.GZip.Compress(JsonSerializer.Serialize(props)));
        // The setup answers only a getItem call for the "PrintViewProps" key.
        site.JSInterop.Setup<string>("localStorage.getItem", "PrintViewProps").SetResult(stored);

        var cut = site.Open<PrintPage>("/print-ballot");

        cut.WaitForAssertion(() => Assert.Contains(superintendent[0].FullName, cut.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("2000 MONROE ST", cut.Markup);
        // The second candidate of the same race was not chosen and must be left out.
        Assert.DoesNotContain(superintendent[1].FullName, cut.Markup);
        Assert.Contains("Road repair funding", cut.Markup);
        // Only measure 2032 was chosen, so this other measure must not be printed.
        Assert.DoesNotContain("Parental rights in education", cut.Markup);
    }
}
