/*
 * Renders the ballot-measure detail page for a measure and election key and checks which sections
 * of the measure's data reach the markup. Measure stores a dismissed status for the popup in local
 * storage so it never covers the page. It then opens the route with both keys also passed as
 * nullable int parameters. The tests cover a full measure, a sparser one and a key that is absent
 * from the data.
 */
using Microsoft.AspNetCore.Components;
using Bunit;
using jaldeRia.Client.Components.BallotMeasure;
using jaldeRia.Tests.Site;

namespace jaldeRia.Tests.Profiles;

public class BallotMeasureDetailPageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    private static IRenderedComponent<IComponent> Measure(TestSite site, int ballotMeasureK, int elecK)
    {
        // The visitor has dismissed the timed teltanix popup before (its status in local storage).
        site.JSInterop.Setup<string>("localStorage.getItem", "MyVoterGuidePopup").SetResult("{\"shouldNotShowAgain\":true}");
        // The keys appear in the address and again as component parameters, cast to int? in the
        // tuples.
        return site.Open<BallotMeasureDetailPage>($"/ballotmeasure/{ballotMeasureK}/election/{elecK}",
            ("BallotMeasureK", (int?)ballotMeasureK), ("ElecK", (int?)elecK));
    }

    [Fact]
    public async Task DetailShowsTheLanguageMeaningRatingArgumentsBackingAndNotes()
    {
        await using var site = new TestSite(factory);
        var cut = Measure(site, 2011, 101);

        // Only the title is waited for; the remaining checks run once, so those sections must
        // already be in the markup by then.
        cut.WaitForAssertion(() => Assert.Contains("Question 1: Photo identification to vote", cut.Markup), Wait);
        Assert.Contains("YES represents a conservative position", cut.Markup);
        Assert.Contains("present valid photographic identification to vote?", cut.Markup);        // ballot language
        Assert.Contains("A NO vote leaves the rule in state law", cut.Markup);                     // what it means
        Assert.Contains("Opponents say it ties the hands of future legislatures.", cut.Markup);    // arguments
        Assert.Contains("Progress Forward Action", cut.Markup);                                    // endorsements
        Assert.Contains("Committees for the measure raised $1.2 million.", cut.Markup);            // financial backing
        Assert.Contains("A similar amendment passed in a neighboring state in 2024.", cut.Markup); // other information
    }

    [Fact]
    public async Task AMeasureWhereNoIsConservativeListsOnlyTheSectionsItHas()
    {
        await using var site = new TestSite(factory);
        var cut = Measure(site, 2013, 101);

        // Measure 2013 is the one whose conservative side is NO.
        cut.WaitForAssertion(() => Assert.Contains("NO represents a conservative position", cut.Markup), Wait);
        Assert.Contains("ARGUMENTS FOR AND AGAINST", cut.Markup);
        // A section's heading is left out when the measure has no data for it.
        Assert.DoesNotContain("FINANCIAL BACKING", cut.Markup);
        Assert.DoesNotContain("OTHER INFORMATION", cut.Markup);
    }

    [Fact]
    public async Task AMeasureKeyNotInTheDataShowsTheEmptyView()
    {
        await using var site = new TestSite(factory);
        var cut = Measure(site, 9999, 101);

        // Key 9999 has no data, so the page shows its empty view instead of failing.
        cut.WaitForAssertion(() => Assert.Contains("There wasn't any associated data", cut.Markup), Wait);
    }
}
