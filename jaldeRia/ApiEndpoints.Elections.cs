/*
 * Maps the election-side routes onto the builder that MapApiEndpoints passes in. Most are POSTs
 * whose JSON body binds to a request model and whose lambda hands it straight to an injected
 * service; minimal API serializes the returned value, or the task's result, into the response.
 * Office levels and candidate grades are built inline from ILookupService instead of a service
 * call. The few GETs read route or query values, and those that can come up empty answer 404
 * rather than a null body.
 */
using IVG.Data.Services;
using IVG.Libs.ClientServices;
using IVG.Libs.RadarAPI;
using IVG.Libs.Services;
using IVG.Libs.VotingDistricts;
using jaldeRia.Shared.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.CandidateGrades;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.OfficeLevel;
using jaldeRia.Shared.Services.Search;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Services.Stats;
using jaldeRia.Shared.Services.VoterGuide;

namespace jaldeRia;

/// <summary>
/// The routes of elections, races, offices, candidates, ballot measures, the teltanix, districts,
/// addresses, search, stats and the lookups they use.
/// </summary>
public static partial class ApiEndpoints
{
    /// <summary>
    /// This body is what gives the call in MapApiEndpoints effect: a partial void method with no
    /// implementation has its calls removed, so without this definition none of these routes would
    /// exist.
    /// </summary>
    static partial void MapElectionEndpoints(IEndpointRouteBuilder app)
    {
        // Elections, offices and races
        app.MapPost(ApiRoute.Election, (GetElectionRequest request, IElectionService service) => service.GetPublishedElections(request));
        app.MapPost(ApiRoute.ElectionLinks, (GetElectionLinkRequest request, IElectionService service) => service.GetElectionLinks(request));
        app.MapPost(ApiRoute.OfficeLevel, (GetOfficeLevelRequest request, IElectionService service) => service.GetOfficeLevels(request));
        // Each political office level becomes an OfficeLevelResponse whose Value is its text in
        // request.CultureInfoK; the Select is lazy and runs when the response is serialized.
        app.MapPost(ApiRoute.OfficeLevels, (GetOfficeLevelsRequest request, ILookupService lookup) =>
            lookup.PoliticalOfficeLevels.Select(x => new OfficeLevelResponse { OfficeLevelK = x.OfficeLevelK, Value = x.Text(request.CultureInfoK) }));
        app.MapPost(ApiRoute.Office, (GetOfficeRequest request, IElectionService service) => service.GetOffices(request));
        app.MapPost(ApiRoute.Race, (GetRaceRequest request, IElectionService service) => service.GetPublishedRaces(request));
        // TordeVikService is injected by its concrete type, so it must be registered under that
        // type for this route and the teltanix route below to bind.
        app.MapPost(ApiRoute.RaceCandidates, (RaceCandidatesRequestModel request, TordeVikService service) => service.GetRaceCandidates(request));

        // Candidates and their profile sections
        app.MapPost(ApiRoute.Candidate, (GetCandidateRequest request, IElectionService service) => service.GetPublishedCandidates(request)!);
        // Like the other candidate routes, this takes the request body and returns whatever the
        // election service produces, with no reshaping here.
        app.MapPost(ApiRoute.CandidatePartnerEndorsed, (GetIsPartnerEndorsedRequest request, IElectionService service) => service.IsCandidatePartnerEndorsed(request));
        app.MapPost(ApiRoute.CandidateDataBackground, (GetCandidateRequest request, IElectionService service) => service.GetCandidateProfileBackgroundAsync(request));
        app.MapPost(ApiRoute.CandidateDataScorecard, (GetCandidateRequest request, IElectionService service) => service.GetCandidateProfileScorecardAsync(request));
        app.MapPost(ApiRoute.CandidateDataEndorsement, (GetCandidateRequest request, IElectionService service) => service.GetCandidateProfileEndorsementAsync(request));
        app.MapPost(ApiRoute.CandidateDataContribution, (GetCandidateRequest request, IElectionService service) => service.GetCandidateProfileContributionAsync(request));
        app.MapPost(ApiRoute.CandidateQuestionnaire, (GetCandidateRequest request, IElectionService service) => service.GetCandidateQuestionnaireAsync(request));
        app.MapPost(ApiRoute.CandidateNotes, (GetCandidateRequest request, IElectionService service) => service.GetCandidateNotesAsync(request));
        // The POST on this route returns grades projected to CandidateGradeResponse in the culture
        // the body names, carrying key, text, score and sort order.
        app.MapPost(ApiRoute.CandidateGradeF, (GetCandidateGradesRequest request, ILookupService lookup) =>
            lookup.GetCandidateGrades(request.CultureInfoK).Select(x => new CandidateGradeResponse { GradeK = x.GradeK, Text = x.Text, Score = x.Score, SortOrder = x.SortOrder }));
        // The GET on the same route passes a null culture and returns the lookup's own grade
        // objects unprojected.
        app.MapGet(ApiRoute.CandidateGradeF, (ILookupService lookup) => lookup.GetCandidateGrades(null));

        // Ballot measures and the teltanix
        app.MapPost(ApiRoute.BallotMeasure, (GetBallotMeasureRequest request, IElectionService service) => service.GetBallotMeasureRecords(request)!);
        // The teltanix is built by TordeVikService from the posted VoterGuideRequestModel.
        app.MapPost(ApiRoute.VoterGuide, (VoterGuideRequestModel request, TordeVikService service) => service.GetVoterGuide(request));

        // Districts, addresses and states
        app.MapPost(ApiRoute.VotingDistrict, (VotingDistrictRequestModel request, IElectionService service) => service.GetVotingDistricts(request)!);
        // Neither address nor latlong is part of a route template here, so both bind from the
        // query string; either may be missing and is then passed on as null.
        app.MapGet(ApiRoute.Address, (string? address, string? latlong, IAddressService addresses) => addresses.GetSuggestedAddresses(address, latlong));
        // A catch-all, since the client puts the address in the path as typed (it may hold '/').
        app.MapGet(ApiRoute.NormalizedAddress.Replace("{address}", "{**address}"), (string address, IAddressService addresses) =>
            addresses.GetNormalizedAddress(address) is { } normalized ? Results.Ok(normalized) : Results.NotFound());
        // The guide pages pass what follows "/state/" in their route, a key or a state's name.
        app.MapGet(ApiRoute.USState, (string statek) =>
            LookupStatic.GetUsStateFromStateName(statek) is { } state ? Results.Ok(state) : Results.NotFound());

        // Search and stats
        app.MapPost(ApiRoute.SearchCandidates, (SearchRequest<SearchCandidatesFilters> request, ISearchService service) => service.SearchCandidates(request));
        // Each search facet binds SearchRequest closed over its own filter type, so the body's
        // filters must match the facet the route serves.
        app.MapPost(ApiRoute.SearchBallotMeasures, (SearchRequest<SearchBallotMeasureFilters> request, ISearchService service) => service.SearchBallotMeasures(request));
        app.MapPost(ApiRoute.SearchElections, (SearchRequest<SearchElectionsFilters> request, ISearchService service) => service.SearchElections(request));
        // Research stats come from IStatsService for the posted query.
        app.MapPost(ApiRoute.Stats, (QueryResearchStatsRequest request, IStatsService service) => service.GetResearchStats(request));

        // What the browser's client and IP geocoding services ask this server: the caller's address
        // and where it is located.
        app.MapGet(ClientService.IpRoute, (HttpContext context) => context.Connection.RemoteIpAddress?.ToString() ?? "");
        // The connection's remote address, which can be null, is passed to Locate as it is; when
        // Locate yields null the caller gets 404.
        app.MapGet(RadarService.IpGeocodeRoute, (HttpContext context, RadarIpGeocodeStandIn radar) =>
            radar.Locate(context.Connection.RemoteIpAddress) is { } located ? Results.Ok(located) : Results.NotFound());
    }
}
