/*
 * Renders the candidate profile page for candidate, race and election keys and checks the rating,
 * each research section, the partner icon and the empty view. Profile stores a dismissed popup
 * status, opens the route with an optional query string appended and passes the three keys as
 * parameters. One test takes its candidate from the factory's Store instead of a fixed key. All
 * waits use the shared thirty-second Wait.
 */
using Microsoft.AspNetCore.Components;
using Bunit;
using jaldeRia.Client.Components.CandidateProfile;
using jaldeRia.Tests.Site;

namespace jaldeRia.Tests.Profiles;

public class CandidateProfilePageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    private static IRenderedComponent<IComponent> Profile(TestSite site, int canK, int raceK, int elecK, string query = "")
    {
        // The visitor has dismissed the timed teltanix popup before (its status in local storage).
        site.JSInterop.Setup<string>("localStorage.getItem", "MyVoterGuidePopup").SetResult("{\"shouldNotShowAgain\":true}");
        // The query goes after the route: "?partner=WFA" gives
        // "/candidate/10011/race/1011/election/101?partner=WFA".
        return site.Open<CandidateProfilePage>($"/candidate/{canK}/race/{raceK}/election/{elecK}{query}",
            ("CanK", (int?)canK), ("RaceK", (int?)raceK), ("ElecK", (int?)elecK));
    }

    [Fact]
    public async Task ProfileShowsTheRatingAndEachSectionOfTheResearch()
    {
        await using var site = new TestSite(factory);
        var cut = Profile(site, 10034, 1032, 103);

        // Each section is fetched on its own, so the page is read once all of them are in.
        cut.WaitForAssertion(() =>
        {
            Assert.Contains("Anne Kessler", cut.Markup);
            // The grade appears only as the image path of its rating badge.
            Assert.Contains("/images/ratings/Grade_70.svg", cut.Markup);
            Assert.Contains("Constitutionalist", cut.Markup);                         // judicial meaning of the grade
            Assert.Contains("Court commissioner", cut.Markup);                        // background
            Assert.Contains("Heritage Scorecard Project", cut.Markup);                // scorecards
            Assert.Contains("Dairyland Growers Cooperative", cut.Markup);             // endorsements
            Assert.Contains("Statement of economic interests, 2026.", cut.Markup);    // financial documents
            Assert.Contains("Campaign issues page", cut.Markup);                      // other information
            Assert.Contains("Should the state cut income taxes?", cut.Markup);        // questionnaire
            // Contributions: the candidate's own gift is given, the gifts it took are received.
            Assert.Matches("GIVEN BY CANDIDATE.*Friends of Good Government.*RECEIVED BY CANDIDATE.*Badger State Taxpayers Union PAC",
                cut.Markup.Replace("\n", " "));
        }, Wait);
    }

    [Fact]
    public async Task ACandidateThePartnerEndorsesCarriesThePartnersIcon()
    {
        await using var site = new TestSite(factory);
        // The partner key in the query decides whose endorsement icon is shown.
        var cut = Profile(site, 10011, 1011, 101, "?partner=WFA");

        cut.WaitForAssertion(() => Assert.Contains("thumbs-up-bright-red.png", cut.Markup), Wait);
    }

    [Fact]
    public async Task OutsideASpringOrGeneralGuideTheQuestionnaireIsLeftOut()
    {
        var store = factory.Store;
        // Picks a candidate with survey answers, an ElecK below 10000 and an election whose
        // ElecPublishTypeK is not 30; First throws if none exists, and Single throws unless
        // exactly one election matches.
        var candidate = store.PublishedCandidates.First(c => c.SurveyAnswers.Count > 0 && c.ElecK < 10000
            && store.PublishedElections.Single(e => e.ElecK == c.ElecK).ElecPublishTypeK != 30);
        await using var site = new TestSite(factory);
        var cut = Profile(site, candidate.CanK, candidate.RaceK, candidate.ElecK);

        // The section banner drops the questionnaire button once that section came back without data.
        cut.WaitForAssertion(() =>
        {
            // Waiting for the contributions banner in the same retry keeps the DoesNotContain from
            // passing on a page that has not loaded yet.
            Assert.Contains("SELECTED CONTRIBUTIONS", cut.Markup);
            Assert.DoesNotContain("QUESTIONNAIRE", cut.Markup);
        }, Wait);
    }

    [Fact]
    public async Task ALeaningWithGiftsOneWayStillListsTheOtherSide()
    {
        await using var site = new TestSite(factory);
        var cut = Profile(site, 10012, 1011, 101);

        // Main Street Business Fund is a gift the candidate received.
        cut.WaitForAssertion(() => Assert.Contains("Main Street Business Fund", cut.Markup), Wait);
        // The given side is still listed, with a count of (0), even though this candidate made no
        // gifts.
        Assert.Matches(@"GIVEN BY CANDIDATE\s*<span>\s*\(0\)", cut.Markup);
    }

    [Fact]
    public async Task ACandidateKeyNotInTheDataShowsTheEmptyView()
    {
        await using var site = new TestSite(factory);
        var cut = Profile(site, 99999, 1011, 101);

        // Key 99999 has no data, so the page shows its empty view.
        cut.WaitForAssertion(() => Assert.Contains("No information is available for this candidate.", cut.Markup), Wait);
    }
}
