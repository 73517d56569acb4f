/*
 * Filters for a race lookup: optional election, office level, office, race and voter keys. It also
 * carries a ClearCache flag, an entity state defaulting to Published, and an include list
 * defaulting to an empty string.
 */
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.Election;

public class GetRaceRequest
{
	public int? ElecK { get; set; }
	public int? OfficeLevelK { get; set; }
	public int? OfficeK { get; set; }
	public int? RaceK { get; set; }
	public bool ClearCache { get; set; }
	public int? VoterK { get; set; }

	public EntityState PublishedOrCreated { get; set; } = EntityState.Published;
	public string IncludeProperties { get; set; } = String.Empty;

}
