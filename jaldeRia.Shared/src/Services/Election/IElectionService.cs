/*
 * Election queries that pair published records from the VgFinal models with created records from
 * the VG models, for elections, races and candidates. It also adds a voting-district lookup to
 * what IApiElectionService offers. Where the two interfaces overlap they take the same request
 * types, although two names differ: GetBallotMeasureRecords and IsCandidatePartnerEndorsed. Both
 * RaceModel types are written out in full because both model namespaces are imported.
 */
using IVG.Libs.VotingDistricts;
using IVG.Data.Records.VGFinal;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Shared.Services.Election;

public interface IElectionService
{
    Task<ElectionLinkRecords?> GetElectionLinks(GetElectionLinkRequest request);
    Task<IEnumerable<VgFinalElectionRecord>?> GetPublishedElections(GetElectionRequest request);
    Task<IEnumerable<ElectionModel>?> GetCreatedElections(GetElectionRequest request);

    Task<IEnumerable<PoliticalOfficeLevelModel>?> GetOfficeLevels(GetOfficeLevelRequest request);
    Task<IEnumerable<PoliticalOfficeModel>?> GetOffices(GetOfficeRequest request);
    Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>?> GetPublishedRaces(GetRaceRequest request);
    Task<IEnumerable<IVG.Data.Models.VG.RaceModel>?> GetCreatedRaces(GetRaceRequest request);
    /// <summary>
    /// The optional callback takes three strings and returns a string asynchronously, and leaving
    /// it out passes null. The parameter is spelled TranslateFunction here but translateFunction on
    /// the questionnaire and notes methods, so named arguments must match each spelling.
    /// </summary>
    Task<IEnumerable<PublishedCandidateModel>>? GetPublishedCandidates(GetCandidateRequest request, Func<string,string,string,Task<string>>? TranslateFunction = null);
    Task<IEnumerable<PersonModel>>? GetCreatedCandidates(GetCandidateRequest request);
    
    /// <summary>
    /// As with the candidate and ballot-measure queries, the Task itself is nullable.
    /// </summary>
    Task<IEnumerable<VotingDistrictModel>>? GetVotingDistricts(VotingDistrictRequestModel request);

    Task<IEnumerable<VgFinalBallotMeasureRecord>>? GetBallotMeasureRecords(GetBallotMeasureRequest request);
    Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateProfileBackgroundAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateProfileScorecardAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateProfileContributionAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateProfileEndorsementAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(GetCandidateRequest request, Func<string,string,string, Task<string>>? translateFunction = null);
    Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(GetCandidateRequest request, Func<string,string,string, Task<string>>? translateFunction = null);
    Task<bool> IsCandidatePartnerEndorsed(GetIsPartnerEndorsedRequest request);
}
