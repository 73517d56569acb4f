/*
 * Filters for an election lookup. The nullable keys and flags stay null unless set. StateK has no
 * initializer and is null until assigned. PublishedOrCreated defaults to Published and the culture
 * to "en-US".
 */
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.Election;

public class GetElectionRequest
{
	public int? ElecK { get; set; }
	public string StateK { get; set; }
	public bool? FutureOnly { get; set; }
	public bool? PastOnly { get; set; }
	public bool? DisplayUntil { get; set; }
	public DateTime? SinceDate { get; set; }
	public bool Preview { get; set; }
	public int? ExcludeElecK { get; set; }
	public bool ClearCache { get; set; }
	public EntityState PublishedOrCreated { get; set; } = EntityState.Published;
	public string IncludeProperties { get; set; } = String.Empty;
	public string CultureInfoK { get; set; } = "en-US";
}
