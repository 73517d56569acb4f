/*
 * Carries filters for a ballot-measure lookup. Identifiers default to null, entities to published,
 * properties to none, culture to "en-US", and cache clearing to off.
 */
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.Election;

public class GetBallotMeasureRequest
{
	public int? ElecK { get; set; } = null;
	public int? BallotMeasureK { get; set; } = null;
	public bool ClearCache { get; set; } = false;
	public EntityState PublishedOrCreated { get; set; } = EntityState.Published;
	public string IncludeProperties { get; set; } = string.Empty;
	public int? VoterK { get; set; } = null;
	public string CultureInfoK { get; set; } = "en-US";
}
