using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.Election;

/// <summary>
/// Filters for candidate lookups; for published candidates, ElecK, RaceK and CanK together decide
/// whether the cache is used.
/// </summary>
public class GetCandidateRequest
{
	public int? CanK { get; set; } = null; //Since CanK = Filters by PerK and RacK
	/// <summary>
	/// The CanK is being provided in the request since the RaceK is available in XelectionCandidate
	/// </summary>
	public int? RaceK { get; set; } = null;

	public int? ElecK { get; set; } = null;

	///Pass along the NoteSectionK to filter the Candidate Notes so that they can be shown in the UI:(Like `The Candidate Has Not Submitted Anythings so far`)
	public int? NoteSectionK { get; set; } = null;

	/// <summary>
	/// Consumed by the decorator and reset to false before the request is passed on.
	/// </summary>
	public bool ClearCache { get; set; } = false;

	public EntityState PublishedOrCreated { get; set; } = EntityState.Published;
	/// <summary>
	/// Part of the published-candidate cache key, so two different strings produce separate cache
	/// entries.
	/// </summary>
	public string IncludeProperties { get; set; } = string.Empty;
	public string CultureInfoK { get; set; } = "en-US";
}
