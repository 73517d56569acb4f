/*
 * Renders VoterGuidePage inside a TestSite, the bunit client whose HttpClient calls the
 * SiteApiFactory server, and checks the markup drawn from the seed data for each kind of guide
 * route. Each test opens and disposes its own TestSite, while all of them share one server and
 * store. Open navigates to the URL and then renders the component directly, so route values are
 * passed both in the URI and as component parameters. The page loads asynchronously, so each first
 * check waits through WaitForAssertion.
 */
using jaldeRia.Client.Components._Shared.AppState;
using Bunit;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using jaldeRia.Client.Components.VoterGuide;
using jaldeRia.Tests.Content;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Tests.VoterGuide;

/// <summary>The guide page at its routes, drawn from the seed data through the site's API.</summary>
public class GuidePageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task AnAddressOnAnElectionRouteShowsTheRacesCandidatesAndMeasuresOfThatBallot()
    {
        await using var site = new TestSite(factory);
        // The address in the query string picks the ballot, and ElecK 103 picks the election on
        // it.
        var cut = site.Open<VoterGuidePage>("/teltanix/eleck/103?address=2000 Monroe St, Madison, WI 53711", ("ElecK", 103));

        cut.WaitForAssertion(() => Assert.Contains("Bethany Kleinfeld", cut.Markup), Wait);
        Assert.Contains("Madison Metropolitan School Board - Seat 4", cut.Markup);
        Assert.Contains("Dane County Advisory Referendum", cut.Markup);
        // A race that is not on this address's ballot must be left out.
        Assert.DoesNotContain("Milwaukee County Branch 12", cut.Markup);
    }

    [Fact]
    public async Task AStateNamedInTheRouteShowsWhenItsComingGuideIsDue()
    {
        await using var site = new TestSite(factory);
        var cut = site.Open<VoterGuidePage>("/teltanix/state/texas", ("StateK", "texas"));

        // The created election's day and estimated publication fill the coming-soon title.
        cut.WaitForAssertion(() => Assert.Contains("May 06, 2028", cut.Markup), Wait);
        Assert.Contains("Apr 01, 2028", cut.Markup);
        // The URI must stay on the state route, with no redirect.
        Assert.EndsWith("/teltanix/state/texas", site.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task AStateLinkFollowedFromTheGuideWithoutAnAddressOpensThatStatesGuide()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/teltanix");
        // The test waits for the map's OH shape before navigating, so the navigation reaches a
        // page that has already loaded.
        cut.WaitForAssertion(() => cut.Find("path#OH"), Wait);

        // The test navigates inside the page it already rendered, as following a link would,
        // rather than opening a new one.
        site.Navigation.NavigateTo("/teltanix/state/oh");

        cut.WaitForAssertion(() => Assert.Contains("We are working on the Ohio voter guides.", cut.Markup), Wait);
        Assert.EndsWith("/teltanix/state/oh", site.Navigation.Uri);
    }

    [Fact]
    public async Task APreviewOpensOnlyFromTheStaffLink()
    {
        const string email = "staff@tordevik.example";
        // The preview key is the deterministic hash of "Staff", the election key, the staff
        // address and "-today" joined together; the page is expected to accept only that value.
        var p = $"Staff10105Preview{email}-today".GetDeterministicHashCode();

        await using (var site = new TestSite(factory))
        {
            var cut = site.Open<VoterGuidePage>($"/teltanix/preview/eleck/10105?p={p}&Email={email}", ("ElecK", 10105));
            cut.WaitForAssertion(() => Assert.Contains("Proposition 2: Water infrastructure fund", cut.Markup), Wait);
        }

        await using (var site = new TestSite(factory))
        {
            // One more than the valid key must be refused, which shows up as a redirect to /home.
            var cut = site.Open<VoterGuidePage>($"/teltanix/preview/eleck/10105?p={p + 1}&Email={email}", ("ElecK", 10105));
            var navigation = site.Services.GetRequiredService<NavigationManager>();
            cut.WaitForAssertion(() => Assert.EndsWith("/home", navigation.Uri), Wait);
        }
    }

    [Fact]
    public async Task TheGuideLogsItsPageAndRacesForTheVisit()
    {
        await using var site = new TestSite(factory);
        var cut = site.Open<VoterGuidePage>("/teltanix/presidential/year/2024", ("Year", 2024));

        cut.WaitForAssertion(() => Assert.Contains("Robert Hale", cut.Markup), Wait);
        // The visit key comes from the voter that AppStateProvider made for this render, so only
        // this test's logging rows match.
        var visitK = cut.FindComponent<AppStateProvider>().Instance.AppState!.Voter.mrVisitK;
        var store = factory.Store;
        cut.WaitForAssertion(() =>
        {
            // The lock on store.Sync keeps the server from changing the lists while they are read,
            // and WaitForAssertion retries because the logging is written after the page renders.
            lock (store.Sync)
            {
                Assert.Contains(store.VisitPages, x => x is { WebPageK: (int)WebPage.PresidentialHomePage, ElecK: 100, ExtraInformation: "2024" } && x.VisitK == visitK);
                Assert.Contains(store.VisitRaces, x => x is { ElecK: 100, RaceK: 1001 } && x.VisitK == visitK);
            }
        }, Wait);
    }
}
