// Stand-in for the maker's data library (IVG.Data.Repositories.VgFinal): the repositories of the
// published voter-guide data. Each takes filter expressions over the entities (all must hold) and
// returns the matching rows as models or records.

using System.Linq.Expressions;
using IVG.Data.Db.VgFinal;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

namespace IVG.Data.Repositories.VgFinal;

public interface IElectionRepository
{
    /// <summary>Links to the matching published elections.</summary>
    Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinksAsync(List<Expression<Func<ElecF, bool>>> filters);

    /// <summary>The matching published elections with their races, candidates and ballot
    /// measures.</summary>
    Task<IEnumerable<VgFinalElectionRecord>> GetElectionRecordsAsync(List<Expression<Func<ElecF, bool>>> filters);

    /// <summary>The office levels of an election's races, named in the given culture.</summary>
    Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevelsAsync(int elecK, string cultureInfoK);

    /// <summary>The candidates of the matching race-candidate rows.</summary>
    Task<IEnumerable<VgFinalRaceCandidateRecord>> GetRaceCandidatesAsync(List<Expression<Func<RaceCandidateV, bool>>> filters);

    /// <summary>One page of the matching elections, ordered by the given key, with texts in the
    /// given culture.</summary>
    Task<PagedResults<VgFinalElectionRecord>> GetAsyncPaged<TKey>(List<Expression<Func<ElecF, bool>>> filters, Expression<Func<ElecF, TKey>> orderBy, string includeProperties, int page, int pageSize, string cultureInfoK);
}

public interface IRaceRepository
{
    Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>> GetAsync(List<Expression<Func<RaceF, bool>>> filters, string? includeProperties);
}

public interface ICandidateRepository
{
    Task<IEnumerable<PublishedCandidateModel>> GetPublishedCandidatesAsync(List<Expression<Func<CanF, bool>>> filters, string? includeProperties);

    Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateDataBackgroundAsync(List<Expression<Func<CanDataF, bool>>> filters);

    Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateDataScorecardAsync(List<Expression<Func<CanDataF, bool>>> filters);

    Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateDataContributionAsync(List<Expression<Func<CanDataF, bool>>> filters);

    Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateDataEndorsementAsync(List<Expression<Func<CanDataF, bool>>> filters);

    Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(List<Expression<Func<CanDataF, bool>>> filters, string? includeProperties);

    /// <summary>The candidates' notes of one note section.</summary>
    Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(List<Expression<Func<CanDataF, bool>>> filters, QuesT noteSection, string? includeProperties);

    /// <summary>One page of the matching candidates, ordered by the given key.</summary>
    Task<PagedResults<CandidateModel>> GetAsyncPaged<TKey>(List<Expression<Func<CanF, bool>>> filters, Expression<Func<CanF, TKey>> orderBy, string includeProperties, int page, int pageSize);
}

public interface IBallotMeasureRepository
{
    Task<IEnumerable<VgFinalBallotMeasureRecord>> GetAsync(List<Expression<Func<BallotMeasureF, bool>>> filters, string? includeProperties);

    /// <summary>One page of the matching ballot measures, ordered by the given key.</summary>
    Task<PagedResults<BallotMeasureModel>> GetAsyncPaged<TKey>(List<Expression<Func<BallotMeasureF, bool>>> filters, Expression<Func<BallotMeasureF, TKey>> orderBy, string includeProperties, int page, int pageSize);
}
