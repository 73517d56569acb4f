/*
 * Drives the search page through a text search, a state filter, pagination and an empty result.
 * Search opens the page and waits for the search input, which the tests find by its maxlength of
 * 30. Next moves to the next page by invoking the pagination's SelectedChanged callback with
 * CurrentPage + 1, as its Next button does. Tests compare markup before and after to see that the
 * page changed.
 */
using Microsoft.AspNetCore.Components;
using Bunit;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.Pagination;
using jaldeRia.Client.Components.Search;
using jaldeRia.Tests.Site;
using MudBlazor;

namespace jaldeRia.Tests.Profiles;

public class SearchPageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    private static IRenderedComponent<IComponent> Search(TestSite site)
    {
        var cut = site.Open<SearchPage>("/search");
        // The input has no label to find it by, so its maxlength attribute picks it out.
        cut.WaitForElement("input[maxlength='30']", Wait);
        return cut;
    }

    /// <summary>Asks the page's pagination for the next page, as its Next button does.</summary>
    private static Task Next(IRenderedComponent<IComponent> cut)
    {
        var pagination = cut.FindComponent<Pagination>().Instance;
        // InvokeAsync runs the callback on the renderer's dispatcher, as a real click would; from
        // page 1 it asks for page 2.
        return cut.InvokeAsync(() => pagination.SelectedChanged.InvokeAsync(pagination.CurrentPage + 1));
    }

    [Fact]
    public async Task ANameSearchPagesThroughTheCandidatesItMatches()
    {
        await using var site = new TestSite(factory);
        var cut = Search(site);
        // The page logs its visit once.
        Assert.Single(cut.FindComponents<LogVisit>());

        // Input raises the oninput event, so results follow each keystroke; "an" matches both
        // names checked.
        cut.Find("input[maxlength='30']").Input("an");
        cut.WaitForAssertion(() => Assert.Contains("THOMAS BRANDT (REP)", cut.Markup), Wait);
        await Next(cut);

        cut.WaitForAssertion(() => Assert.Contains("ANNE KESSLER (NP)", cut.Markup), Wait);
        // The first page's match is gone, so the list was replaced and not appended.
        Assert.DoesNotContain("THOMAS BRANDT", cut.Markup);
    }

    [Fact]
    public async Task AStateFilterPagesThroughThatStatesCandidates()
    {
        await using var site = new TestSite(factory);
        var cut = Search(site);

        // The state select appears only after its options load.
        cut.WaitForState(() => cut.FindComponents<MudSelect<string>>().Count > 0, Wait);
        var state = cut.FindComponents<MudSelect<string>>().First();
        // The first string select on the page is taken as the state filter.
        await cut.InvokeAsync(() => state.Instance.ValueChanged.InvokeAsync("TX"));
        // The state's own first page, with its pagination ready to move on.
        cut.WaitForAssertion(() =>
        {
            Assert.Contains("Texas 2026 Primary Election", cut.Markup);
            Assert.DoesNotContain("Wisconsin", cut.Markup);
            Assert.False(cut.FindComponent<Pagination>().Instance.Disabled);
        }, Wait);
        // The first page's markup is kept so the test can tell when the next page has replaced it.
        var firstPage = cut.Markup;
        await Next(cut);

        // Waiting for a change first stops the next check from passing on the old page.
        cut.WaitForAssertion(() => Assert.NotEqual(firstPage, cut.Markup), Wait);
        cut.WaitForAssertion(() => Assert.Contains("Texas 2026 Primary Election", cut.Markup), Wait);
        Assert.DoesNotContain("Wisconsin", cut.Markup);
    }

    [Fact]
    public async Task ASearchThatFindsNothingShowsTheEmptyView()
    {
        await using var site = new TestSite(factory);
        var cut = Search(site);

        cut.Find("input[maxlength='30']").Input("zzqx");
        // "zzqx" matches nothing, which brings the empty view.
        cut.WaitForAssertion(() => Assert.Contains("Nothing found. Please adjust your search.", cut.Markup), Wait);
    }
}
