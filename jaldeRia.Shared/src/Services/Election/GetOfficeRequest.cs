/*
 * Filters for an office lookup: three optional keys, a ClearCache flag and an include list that
 * defaults to an empty string.
 */
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.Election;

public class GetOfficeRequest
{
	public int? ElecK { get; set; }
	public int? OfficeK { get; set; }
	public int? OfficeLevelK { get; set; }
	public bool ClearCache { get; set; }
	public string IncludeProperties { get; set; } = String.Empty;
}
