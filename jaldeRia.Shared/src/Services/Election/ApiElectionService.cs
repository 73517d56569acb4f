/*
 * Sends typed POST calls through the injected API service, one method per route, passing the
 * caller's request object on as the body. Each method returns the response data only when the HTTP
 * response is present, has a success status and carries non-null data. In every other case it
 * returns an empty list, a new ElectionLinkRecords or false, so a failed call looks the same to
 * the caller as an empty result. Exceptions from PostAsync are not caught here. The class keeps no
 * state besides the injected service, so the methods can be called in any order.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.Election;

public class ApiElectionService : IApiElectionService
{
    /// <summary>
    /// The only dependency, set once in the constructor. Every route string below is handed to it
    /// unchanged.
    /// </summary>
    private readonly IIVG_ApiService _apiService;
    public ApiElectionService(IIVG_ApiService apiService)
    {
        _apiService = apiService;
    }

    public async Task<IEnumerable<VgFinalElectionRecord>> GetPublishedElections(GetElectionRequest request)
    {
        // The request object goes through as the body without checks. The route is relative, so
        // how it resolves depends on the API service.
        IVG_EntityResponse<IEnumerable<VgFinalElectionRecord>?> httpResult = await _apiService.PostAsync<IEnumerable<VgFinalElectionRecord>>("api/election", request );

        // A null HttpResponse makes the ?. comparison null, which is not equal to true, so a
        // missing response falls to the empty-list branch just like an error status.
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        // A fresh empty list rather than null, so callers can enumerate the result without a null
        // check.
        return new List<VgFinalElectionRecord>();

    }

    public async Task<ElectionLinkRecords> GetElectionLinks(GetElectionLinkRequest request)
    {

        // This route returns a single object, not a collection.
        IVG_EntityResponse<ElectionLinkRecords?> httpResult = await _apiService.PostAsync<ElectionLinkRecords>("api/electionlinks", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        // On failure the caller gets a default-constructed ElectionLinkRecords instead of null.
        // Its contents are whatever that type's constructor gives.
        return new ElectionLinkRecords();
    }


    public async Task<IEnumerable<IVG.Data.Models.VG.PoliticalOfficeLevelModel>> GetOfficeLevels(GetOfficeLevelRequest request)
    {
        IVG_EntityResponse<IEnumerable<IVG.Data.Models.VG.PoliticalOfficeLevelModel>?> httpResult = await _apiService.PostAsync<IEnumerable<IVG.Data.Models.VG.PoliticalOfficeLevelModel>>("api/office-level", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<IVG.Data.Models.VG.PoliticalOfficeLevelModel>();
    }

    public async Task<IEnumerable<IVG.Data.Models.VG.PoliticalOfficeModel>> GetOffices(GetOfficeRequest request)
    {
        IVG_EntityResponse<IEnumerable<IVG.Data.Models.VG.PoliticalOfficeModel>?> httpResult = await _apiService.PostAsync<IEnumerable<IVG.Data.Models.VG.PoliticalOfficeModel>>("api/office", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<IVG.Data.Models.VG.PoliticalOfficeModel>();
    }


    /// <summary>
    /// Same success test as the election call, against the race route.
    /// </summary>
    public async Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>> GetPublishedRaces(GetRaceRequest request)
    {
        IVG_EntityResponse<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>?> httpResult = await _apiService.PostAsync<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>>("api/race", request);

        if(httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<IVG.Data.Models.VgFinal.RaceModel>();

    }

    public async Task<IEnumerable<IVG.Data.Models.VgFinal.PublishedCandidateModel>> GetPublishedCandidates(GetCandidateRequest request)
    {
        IVG_EntityResponse<IEnumerable<IVG.Data.Models.VgFinal.PublishedCandidateModel>?> httpResult = await _apiService.PostAsync<IEnumerable<IVG.Data.Models.VgFinal.PublishedCandidateModel>>("api/candidate", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<IVG.Data.Models.VgFinal.PublishedCandidateModel>();
    }

    /// <summary>
    /// The response is read as a nullable bool. A false answer from the server is therefore kept
    /// apart from a missing value until the last step.
    /// </summary>
    public async Task<bool> IsCandidateEndorsedByPartner(GetIsPartnerEndorsedRequest request )
    {
        IVG_EntityResponse<bool?> httpResult = await _apiService.PostAsync<bool?>("api/candidate/partner", request );
        // This needs both a success status and a value. Otherwise execution reaches the final
        // return false, so "not endorsed" and "call failed" give the same result.
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true )
        {
            if (httpResult.Data != null)
                return httpResult.Data.Value;
        }
        return false;

    }

    /// <summary>
    /// The background, scorecard, contribution, endorsement, questionnaire and notes methods all
    /// take the same GetCandidateRequest. They differ only in the route and the element type.
    /// </summary>
    public async Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateProfileBackgroundAsync(GetCandidateRequest request )
    {

        IVG_EntityResponse<IEnumerable<CandidateProfileBackgroundModel>?> httpResult = await _apiService.PostAsync<IEnumerable<CandidateProfileBackgroundModel>>("api/candidate/data/background", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<CandidateProfileBackgroundModel>();

    }

    public async Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateProfileScorecardAsync(GetCandidateRequest request)
    {

        IVG_EntityResponse<IEnumerable<CandidateProfileScorecardModel>?> httpResult = await _apiService.PostAsync<IEnumerable<CandidateProfileScorecardModel>>("api/candidate/data/scorecard", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<CandidateProfileScorecardModel>();

    }

    public async Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateProfileContributionAsync(GetCandidateRequest request)
    {

        IVG_EntityResponse<IEnumerable<CandidateProfileContributionModel>?> httpResult = await _apiService.PostAsync<IEnumerable<CandidateProfileContributionModel>>("api/candidate/data/contribution", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<CandidateProfileContributionModel>();
    }

    public async Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateProfileEndorsementAsync(GetCandidateRequest request)
    {

        IVG_EntityResponse<IEnumerable<CandidateProfileEndorsementModel>?> httpResult = await _apiService.PostAsync<IEnumerable<CandidateProfileEndorsementModel>>("api/candidate/data/endorsement", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<CandidateProfileEndorsementModel>();
    }

    public async Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(GetCandidateRequest request)
    {

        IVG_EntityResponse<IEnumerable<CandidateProfileQuestionnaireModel>?> httpResult = await _apiService.PostAsync<IEnumerable<CandidateProfileQuestionnaireModel>>("api/candidate/questionnaire", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<CandidateProfileQuestionnaireModel>();
    }

    public async Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(GetCandidateRequest request)
    {

        IVG_EntityResponse<IEnumerable<CandidateProfileNotesModel>?> httpResult = await _apiService.PostAsync<IEnumerable<CandidateProfileNotesModel>>("api/candidate/notes", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<CandidateProfileNotesModel>();
    }

    /// <summary>
    /// Ballot measures follow the same pattern. An unsuccessful or empty response yields an empty
    /// list.
    /// </summary>
    public async Task<IEnumerable<VgFinalBallotMeasureRecord>> GetBallotMeasures(GetBallotMeasureRequest request)
    {

        IVG_EntityResponse<IEnumerable<VgFinalBallotMeasureRecord>?> httpResult = await _apiService.PostAsync<IEnumerable<VgFinalBallotMeasureRecord>>("api/ballotmeasure", request);
        if (httpResult.HttpResponse?.IsSuccessStatusCode == true && httpResult.Data != null)
        {
            return httpResult.Data;
        }
        return new List<VgFinalBallotMeasureRecord>();
    }



}
