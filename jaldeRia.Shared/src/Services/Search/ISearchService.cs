/*
 * Three paged searches, for candidates, ballot measures and elections. Each takes a SearchRequest
 * typed by its own filter class and returns nullable PagedResults of the matching response type.
 */
using jaldeRia.Shared.Services.Search.Models;
using IVG.Data.Models;

namespace jaldeRia.Shared.Services.Search;

public interface ISearchService
{
    Task<PagedResults<SearchCandidateResponse>?> SearchCandidates(SearchRequest<SearchCandidatesFilters> searchRequest);
    Task<PagedResults<SearchBallotMeasureResponse>?> SearchBallotMeasures(SearchRequest<SearchBallotMeasureFilters> searchRequest);
    Task<PagedResults<SearchElectionsResponse>?> SearchElections(SearchRequest<SearchElectionsFilters> searchRequest);
}
