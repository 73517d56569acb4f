/*
 * Checks the search client's candidate, ballot measure and election searches and the research
 * stats against the seed store. Candidate search is paged, so one test fetches two pages of five
 * and checks that the combined names stay in order. The stats expectations are recounted from
 * factory.Store, so they follow the seed data rather than fixed numbers.
 */
using jaldeRia.Tests.Site;
using jaldeRia.Shared.Services.Search;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Services.Stats;
using jaldeRia.Shared.Utilities.Const;

namespace jaldeRia.Tests.Elections;

public class SearchAndStatsRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private readonly IApiSearchService _search = factory.Get<IApiSearchService>();

    [Fact]
    public async Task CandidateSearchPagesByLastNameAndLeavesOutPreviews()
    {
        var request = new SearchRequest<SearchCandidatesFilters> { Filters = new() { QuestionnaireCompleted = true }, PageSize = 5 };
        var first = await _search.SearchCandidates(request);
        // The second request repeats the first one's filter and page size and moves only to page
        // 2, so both pages come from one ordering.
        var second = await _search.SearchCandidates(new SearchRequest<SearchCandidatesFilters> { Filters = new() { QuestionnaireCompleted = true }, PageSize = 5, Page = 2 });
        // A search text of "e" with the Wisconsin and grade 80 filters narrows the results to a
        // single candidate.
        var graded = await _search.SearchCandidates(new SearchRequest<SearchCandidatesFilters> { SearchText = "e", Filters = new() { StateK = "WI", GradeKs = [80] } });

        // More than five matches are needed for a second page to exist at all.
        Assert.True(first.TotalCount > 5 && first.NumPages > 1);
        Assert.Equal(first.TotalCount, second.TotalCount);
        var names = first.Results.Concat(second.Results).Select(r => r.Fullname.Split(' ').Last()).ToList();
        // Sorts the last word of each full name ordinally across both pages, so paging must
        // continue the order rather than restart it.
        Assert.Equal(names.OrderBy(n => n, StringComparer.Ordinal), names);
        Assert.Equal(new[] { "Mark Jaeger" }, graded.Results.Select(r => r.Fullname));
    }

    [Fact]
    public async Task BallotMeasureSearchMatchesTranslatedLanguage()
    {
        // The Spanish search text finds measures through their translated language although the
        // request names no culture.
        var found = await _search.SearchBallotMeasures(new SearchRequest<SearchBallotMeasureFilters> { SearchText = "constitución", Filters = new() });

        Assert.Equal(new[] { 2011, 2031 }, found.Results.Select(r => r.BallotMeasureK).OrderBy(k => k));
        Assert.All(found.Results, r => Assert.Equal("Wisconsin", r.ElectionStateName));
    }

    [Fact]
    public async Task ElectionSearchTurnsAnOfficeLevelNameIntoAFilter()
    {
        var judicial = await _search.SearchElections(new SearchRequest<SearchElectionsFilters> { SearchText = "Judicial", Filters = new() });
        var measures = await _search.SearchElections(new SearchRequest<SearchElectionsFilters> { SearchText = "Medidas Electorales", Filters = new(), CultureInfoK = "es-US" });

        Assert.Equal(103, judicial.Results.Single().ElecK);
        Assert.Contains(judicial.Results.Single().RaceCounts, c => c.OfficeLevelText == "Judicial" && c.Count == 2);
        // With the es-US culture the Spanish level name becomes a filter, and the expected
        // elections also fix the order 104, 101, 103.
        Assert.Equal(new[] { 104, 101, 103 }, measures.Results.Select(r => r.ElecK));
    }

    [Fact]
    public async Task StatsCountTheStoresRacesAndCoverage()
    {
        // The test reads at least three entries: entry 0 for projected statewide coverage, entry 1
        // for races in 2026 elections and entry 2 for totals over the whole store.
        var stats = (await new ApiStatsService(factory.Api).GetResearchStats(new QueryResearchStatsRequest { Years = [2024, 2026] })).ToList();
        var store = factory.Store;

        // The states compare in order, Wisconsin before Texas.
        Assert.Equal(new[] { UsState.WI, UsState.TX }, stats[0].ProjectedStatesCoveredStatewide);
        Assert.Equal(store.PublishedRaces.Count(r => store.PublishedElections.Single(e => e.ElecK == r.ElecK).ElecDay.Year == 2026), stats[1].RacesCovered);
        Assert.Equal((store.PublishedRaces.Count, store.StateElectionData.Count), (stats[2].RacesCovered, stats[2].StateStats.Count()));
    }
}
