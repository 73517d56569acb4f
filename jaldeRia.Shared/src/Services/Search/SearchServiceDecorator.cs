/*
 * Wraps another ISearchService with logging for candidate, ballot measure and election searches.
 * Each method opens an entry/exit log scope, records a search event whose text lists the search
 * text, the filters and VoterK, and then forwards the request unchanged. Any exception from the
 * wrapped search is logged and rethrown.
 */
using IVG.Libs.Extensions;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities;
using IVG.Data.Models;
using IVG.Data.Libs.DbEnums;
using IVG.Libs;

namespace jaldeRia.Shared.Services.Search
{
    public class SearchServiceDecorator : ISearchService
    {
        private ISearchService _searchService;
        private readonly ILogger<ISearchService> _logger;

        public SearchServiceDecorator(ISearchService searchService, ILogger<ISearchService> logger)
        {
            _searchService = searchService;
            _logger = logger;
        }

        public async Task<PagedResults<SearchCandidateResponse>> SearchCandidates(SearchRequest<SearchCandidatesFilters> searchRequest)
        {
            using var _ = _logger.LogEntryExit();
            
            // The event is written before the try block, so a failure while writing it propagates
            // without reaching the error log below. The fields are joined with CRLF, and GradeKs
            // and QuestionnaireCompleted are not included.
            await Log.EventAsync(LogId.NoLogging, UserId.Voter, Event.Search_Candidate, $"SearchText: {searchRequest.SearchText}\r\nElection Year: {searchRequest.Filters.ElectionYear}\r\nOfficeLevelK: {searchRequest.Filters.OfficeLevelK}\r\nStateK: {searchRequest.Filters.StateK}\r\nVoterK: {searchRequest.VoterK}");

            try
            {
                // Results come back from the wrapped service as they are; no paging or filtering
                // happens here.
                return await _searchService.SearchCandidates(searchRequest);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An error occurred while searching for candidates");
                throw;
            }
        }

        public async Task<PagedResults<SearchBallotMeasureResponse>> SearchBallotMeasures(SearchRequest<SearchBallotMeasureFilters> searchRequest)
        {
            using var _ = _logger.LogEntryExit();

            // Ballot measure filters have no office level, so the event text leaves it out.
            await Log.EventAsync(LogId.NoLogging, UserId.Voter, Event.Search_Candidate, $"SearchText: {searchRequest.SearchText}\r\nElection Year: {searchRequest.Filters.ElectionYear}\r\nStateK: {searchRequest.Filters.StateK}\r\nVoterK: {searchRequest.VoterK}");

            try
            {
                return await _searchService.SearchBallotMeasures(searchRequest);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An error occurred while searching for candidates");
                throw;
            }
        }

        public async Task<PagedResults<SearchElectionsResponse>> SearchElections(SearchRequest<SearchElectionsFilters> searchRequest)
        {
            using var _ = _logger.LogEntryExit();

            // Follows the same pattern as the candidate search, but records the election search
            // event.
            await Log.EventAsync(LogId.NoLogging, UserId.Voter, Event.Search_Election, $"SearchText: {searchRequest.SearchText}\r\nElection Year: {searchRequest.Filters.ElectionYear}\r\nOfficeLevelK: {searchRequest.Filters.OfficeLevelK}\r\nStateK: {searchRequest.Filters.StateK}\r\nVoterK: {searchRequest.VoterK}");

            try
            {
                return await _searchService.SearchElections(searchRequest);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "An error occurred while searching for elections");
                // throw; keeps the original exception and its stack trace for the caller.
                throw;
            }
        }
    }
}
