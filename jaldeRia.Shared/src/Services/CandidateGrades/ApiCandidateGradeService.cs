/*
 * Posts the grade request to the API and returns the grades. When the call does not succeed or
 * returns no data, it returns an empty list instead of throwing.
 */
using IVG.Data.Db.VG;
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.CandidateGrades;


public class ApiCandidateGradeService : IApiCandidateGradeService
{
	private readonly IIVG_ApiService _apiService;

	public ApiCandidateGradeService(IIVG_ApiService apiService)
	{
		_apiService = apiService;
	}

	public async Task<IEnumerable<CandidateGradeResponse>> GetCandidateGrades(GetCandidateGradesRequest getCandidateGradesRequest)
	{
		var response = await _apiService.PostAsync<IEnumerable<CandidateGradeResponse>>("api/candidate-gradef",getCandidateGradesRequest);
		// A missing HttpResponse counts as failure, because the null-conditional gives null and
		// null is not equal to true.
		if ((response.HttpResponse?.IsSuccessStatusCode == true) && (response.Data != null))
			return response.Data;

		return new List<CandidateGradeResponse>();
	}
}
