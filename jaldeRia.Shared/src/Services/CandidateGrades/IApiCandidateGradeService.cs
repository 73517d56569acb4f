/*
 * Async lookup that turns a GetCandidateGradesRequest into a sequence of CandidateGradeResponse
 * items.
 */
namespace jaldeRia.Shared.Services.CandidateGrades;

public interface IApiCandidateGradeService
{
    Task<IEnumerable<CandidateGradeResponse>> GetCandidateGrades(GetCandidateGradesRequest getCandidateGradesRequest);
}
