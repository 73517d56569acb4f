/*
 * One grade row as sent by the API. All four properties must be set at construction, though Score
 * may be null.
 */
namespace jaldeRia.Shared.Services.CandidateGrades;

public record CandidateGradeResponse
{
	public required int GradeK { get; set; }
	public required string Text { get; set; }
	public required int? Score { get; set; }
	public required int SortOrder { get; set; }

}
