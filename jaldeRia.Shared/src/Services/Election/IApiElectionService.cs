/*
 * Async contract for published elections and their links, office levels, offices, published races
 * and candidates, partner endorsement, ballot measures and six candidate profile sections. Each
 * query takes one request object. Every profile section takes the same GetCandidateRequest that
 * GetPublishedCandidates uses. RaceModel is written out in full because both the VG and VgFinal
 * model namespaces are imported.
 */
using IVG.Data.Records.VGFinal;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Shared.Services.Election;

public interface IApiElectionService
{
    Task<IEnumerable<VgFinalElectionRecord>?> GetPublishedElections(GetElectionRequest request);
    Task<ElectionLinkRecords?> GetElectionLinks(GetElectionLinkRequest request);

    Task<IEnumerable<PoliticalOfficeLevelModel>?> GetOfficeLevels(GetOfficeLevelRequest request);
    Task<IEnumerable<PoliticalOfficeModel>?> GetOffices(GetOfficeRequest request);
    Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>?> GetPublishedRaces(GetRaceRequest request);

    /// <summary>
    /// The question mark is on the Task here, not on its result, so a caller must allow for a null
    /// task before awaiting it. GetBallotMeasures is declared the same way.
    /// </summary>
    Task<IEnumerable<PublishedCandidateModel>>? GetPublishedCandidates(GetCandidateRequest request);
    Task<bool> IsCandidateEndorsedByPartner(GetIsPartnerEndorsedRequest request);

    Task<IEnumerable<VgFinalBallotMeasureRecord>>? GetBallotMeasures(GetBallotMeasureRequest request);
    Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateProfileBackgroundAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateProfileScorecardAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateProfileEndorsementAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateProfileContributionAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(GetCandidateRequest request);
    Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(GetCandidateRequest request);
}
