/*
 * Request body for the grade lookup. The culture is "en-US" unless set.
 */
namespace jaldeRia.Shared.Services.CandidateGrades;

public class GetCandidateGradesRequest
{
	public string CultureInfoK { get; set; } = "en-US";

}
