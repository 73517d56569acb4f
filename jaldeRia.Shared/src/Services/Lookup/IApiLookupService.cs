/*
 * Async lookups of candidate grades and culture info, each returning a nullable sequence.
 */
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.Lookup;

public interface IApiLookupService
{
    Task<IEnumerable<CandidateGradeModel>?> GetCandidateGrades(string dummy);
    Task<IEnumerable<CultureInfoModel>?> GetCultureInfo(string dummy);
}
