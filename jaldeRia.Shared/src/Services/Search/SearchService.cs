/*
 * Turns a free-text search request and its optional filters into a list of LINQ predicates, asks a
 * repository for one page of candidates, ballot measures or elections, and maps the rows into
 * response objects with AutoMapper. In each search the text is lowercased and split on single
 * spaces, giving one predicate per term. Further predicates are added for each filter that is set,
 * plus a fixed ElecK < 10000 bound on the related election. SearchElections may first turn the
 * whole search text into an office level filter and clear the text.
 */
using System.Linq.Expressions;
using AutoMapper;
using IVG.Data.Db.VgFinal;
using IVG.Data.Models;
using IVG.Data.Models.VgFinal;
using IVG.Data.Repositories.VgFinal;
using IVG.Data.Services;
using IVG.Libs;
using jaldeRia.Shared.Services.Search.Models;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using IVG.Data.Libs.Extensions;
using LazyCache;

namespace jaldeRia.Shared.Services.Search;

public class SearchService : ISearchService
{
    private readonly ICandidateRepository _candidateRepository;
    private readonly IBallotMeasureRepository _ballotMeasureRepository;
    private readonly IElectionRepository _electionRepository;
    private readonly ILookupService _lookupService;
    private readonly IMapper _mapper;

    public SearchService(ICandidateRepository candidateRepository, IBallotMeasureRepository ballotMeasureRepository, IElectionRepository electionRepository, ILookupService lookupService, IMapper mapper)
    {
        _candidateRepository = candidateRepository;
        _ballotMeasureRepository = ballotMeasureRepository;
        _electionRepository = electionRepository;
        _lookupService = lookupService;
        _mapper = mapper;
    }

    public async Task<PagedResults<SearchCandidateResponse>> SearchCandidates(SearchRequest<SearchCandidatesFilters> searchRequest)
    {
        // The request's SearchText is overwritten with the trimmed, lowercased form, and a null
        // SearchText throws here. Split(" ") keeps empty entries, so "john  smith" yields "john",
        // "", "smith". Empty text yields a single "" term, and in .NET Contains("") is true for
        // any string.
        searchRequest.SearchText = searchRequest.SearchText.Trim().ToLower();
        var candidateLinqTermFilters = searchRequest.SearchText.Split(" ")
                                                              .Select(term =>
                                                                  (Expression<Func<CanF, bool>>)(c =>
                                                                      c.FullName.ToLower().Contains(term))
                                                                 ).ToList();
        // The same ElecK < 10000 bound is added in all three searches.
        candidateLinqTermFilters.Add(can => can.RaceF.ElecKNavigation.ElecK < 10000);
        
        if (searchRequest.Filters.StateK != null)
            candidateLinqTermFilters.Add(x => x.RaceF.ElecKNavigation.StateK == searchRequest.Filters.StateK);
        if (searchRequest.Filters.ElectionYear != null)
            candidateLinqTermFilters.Add(x => x.RaceF.ElecKNavigation.ElecDay.Year == searchRequest.Filters.ElectionYear);
        if (searchRequest.Filters.OfficeLevelK != null)
            candidateLinqTermFilters.Add(x => x.RaceF.OfficeLevelK == searchRequest.Filters.OfficeLevelK);
        if (searchRequest.Filters.QuestionnaireCompleted != null)
        {
            // True keeps candidates that have survey answers and false keeps those without them. A
            // null QuestionnaireCompleted leaves answers unfiltered.
            if (searchRequest.Filters.QuestionnaireCompleted.Value)
                candidateLinqTermFilters.Add(x => x.CanDataF.SurvAns != null);
            else
                candidateLinqTermFilters.Add(x => x.CanDataF.SurvAns == null);
        }
        // An empty GradeKs list adds no grade predicate, while a null list would throw on Any().
        if (searchRequest.Filters.GradeKs.Any())
            candidateLinqTermFilters.Add(x => searchRequest.Filters.GradeKs.Contains((int)x.GradeK));

        // Sorts by Last and passes the RaceF.ElecKNavigation include path so the repository can
        // reach the election columns used above. Page and PageSize are passed through unchanged
        // and echoed back in the result.
        var dbResults = await _candidateRepository.GetAsyncPaged(candidateLinqTermFilters, can => can.Last, "RaceF.ElecKNavigation", searchRequest.Page, searchRequest.PageSize);
        
        return new PagedResults<SearchCandidateResponse>()
        {
            Results = _mapper.Map<IEnumerable<SearchCandidateResponse>>(dbResults.Results),
            TotalCount = dbResults.TotalCount,
            PageSize = searchRequest.PageSize,
            Page = searchRequest.Page
        };
    } 

    public async Task<PagedResults<SearchBallotMeasureResponse>> SearchBallotMeasures(SearchRequest<SearchBallotMeasureFilters> searchRequest)
    {
        searchRequest.SearchText = searchRequest.SearchText.Trim().ToLower();
        var ballotMeasureLinqTermFilters = new List<Expression<Func<BallotMeasureF, bool>>>();
        var searchTermArray = searchRequest.SearchText.Split(" ");

        if (searchTermArray.Length > 0)
        {
            // A term matches if it appears in the measure's Text or in any BallotMeasureLs row's
            // ballot language, accept meaning or reject meaning. Each nullable column is
            // null-checked before ToLower.
            ballotMeasureLinqTermFilters.AddRange(searchTermArray.Select(term =>
                (Expression<Func<BallotMeasureF, bool>>)(b => 
                    b.Text.ToLower().Contains(term) 
                    || b.BallotMeasureLs.Any(l => l.BallotLanguage != null && l.BallotLanguage.ToLower().Contains(term))
                    || b.BallotMeasureLs.Any(l => l.WhatItMeansAccept != null && l.WhatItMeansAccept.ToLower().Contains(term))
                    || b.BallotMeasureLs.Any(l => l.WhatItMeansReject != null && l.WhatItMeansReject.ToLower().Contains(term))
                )
            ));
        }
        
        ballotMeasureLinqTermFilters.Add(b => b.ElecKNavigation.ElecK < 10000);
        
        if (searchRequest.Filters.StateK != null)
            ballotMeasureLinqTermFilters.Add(x => x.ElecKNavigation.StateK == searchRequest.Filters.StateK);
        if (searchRequest.Filters.ElectionYear != null)
            ballotMeasureLinqTermFilters.Add(x => x.ElecKNavigation.ElecDay.Year == searchRequest.Filters.ElectionYear);

        // Sorts by Text and includes ElecKNavigation, which the state and year predicates navigate
        // through.
        var dbResults = await _ballotMeasureRepository.GetAsyncPaged(ballotMeasureLinqTermFilters, x => x.Text, "ElecKNavigation", searchRequest.Page, searchRequest.PageSize);
        
        return new PagedResults<SearchBallotMeasureResponse>()
        {
            Results = _mapper.Map<IEnumerable<SearchBallotMeasureResponse>>(dbResults.Results),
            TotalCount = dbResults.TotalCount,
            PageSize = searchRequest.PageSize,
            Page = searchRequest.Page
        };
    }

    public async Task<PagedResults<SearchElectionsResponse>> SearchElections(SearchRequest<SearchElectionsFilters> searchRequest)
    {
        var processedSearchRequest = searchRequest;
        
        // Looks for an office level whose localized name, for the request's CultureInfoK, equals
        // the whole search text ignoring case. The text is not trimmed here, so a trailing space
        // prevents a match.
        var office = _lookupService.PoliticalOfficeLevels
                                    .Where(x => x.Text(searchRequest.CultureInfoK).ToLower() == searchRequest.SearchText.ToLower())
                                    .FirstOrDefault();
        // Only a matched name with no explicit office level (null or 0) is converted. For example,
        // text equal to an office level's name becomes OfficeLevelK set to that level with empty
        // text, so no title-word predicates are built.
        if (office is not null && searchRequest.Filters.OfficeLevelK is null or 0)
        {
            processedSearchRequest.Filters.OfficeLevelK = office.OfficeLevelK;
            processedSearchRequest.SearchText = "";
        }
        
        // Empty text produces no term predicates at all, instead of the single "" term the other
        // searches get.
        var electionLinqTermFilters = !processedSearchRequest.SearchText.IsNullOrEmpty() ? processedSearchRequest.SearchText.Trim().ToLower().Split(" ") : [];
        var localTermFilters = new List<Expression<Func<ElecF, bool>>>();
        if (electionLinqTermFilters.Length > 0)
            localTermFilters.AddRange(electionLinqTermFilters.Select(term => (Expression<Func<ElecF, bool>>)(e => e.Text.ToLower().Contains(term))));

        if (processedSearchRequest.Filters.StateK != null)
            localTermFilters.Add(x => x.StateK == processedSearchRequest.Filters.StateK);
        if (processedSearchRequest.Filters.ElectionYear is not null)
            localTermFilters.Add(x => x.ElecDay.Year == processedSearchRequest.Filters.ElectionYear);
        // Office level 60 is checked against the election's ballot measures, and every other level
        // against its races. In both cases the value is cast to byte to compare with OfficeLevelK.
        if (processedSearchRequest.Filters.OfficeLevelK is not null and not 60)
            localTermFilters.Add(x => x.RaceFs.Any(r => r.OfficeLevelK == (byte)processedSearchRequest.Filters.OfficeLevelK));
        if (processedSearchRequest.Filters.OfficeLevelK is not null and 60)
            localTermFilters.Add(x => x.BallotMeasureFs.Any(r => r.OfficeLevelK == (byte)processedSearchRequest.Filters.OfficeLevelK));
        
        localTermFilters.Add((ElecF x) => x.ElecK < 10000);
        
        // Sorts by ElecDay, includes RaceFs and BallotMeasureFs for the office level predicates,
        // and also passes CultureInfoK to the repository.
        var dbResults = await _electionRepository.GetAsyncPaged(localTermFilters, elec => elec.ElecDay, "RaceFs,BallotMeasureFs", processedSearchRequest.Page, processedSearchRequest.PageSize, processedSearchRequest.CultureInfoK);
        // Only the mapping is guarded, so a repository failure still propagates.
        try
        {
            return new PagedResults<SearchElectionsResponse>()
            {
                Results = _mapper.Map<IEnumerable<SearchElectionsResponse>>(dbResults.Results),
                TotalCount = dbResults.TotalCount,
                PageSize = processedSearchRequest.PageSize,
                Page = processedSearchRequest.Page
            };
        }
        catch (Exception e)
        {
            // A mapping failure is logged and answered with an empty PagedResults, whose count and
            // page fields keep their default values.
            Log.Error(e, true, "Error when creating the paged results for election search.");
            return new PagedResults<SearchElectionsResponse>();
        }
    }
}
