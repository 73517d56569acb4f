using IVG.Data.Models;
using jaldeRia.Shared.Services.Search.Models;

namespace jaldeRia.Shared.Services.Search;

/// <summary>
/// Searches made by the browser through the web API; each facet has its own filter type and
/// returns one page of results.
/// </summary>
public interface IApiSearchService
{
    Task<PagedResults<SearchCandidateResponse>> SearchCandidates(SearchRequest<SearchCandidatesFilters> searchRequest);
    Task<PagedResults<SearchBallotMeasureResponse>> SearchBallotMeasures(SearchRequest<SearchBallotMeasureFilters> searchRequest);
    Task<PagedResults<SearchElectionsResponse>> SearchElections(SearchRequest<SearchElectionsFilters> searchRequest);
}
