namespace jaldeRia.Shared.Services.Election;

/// <summary>
/// StateK selects the cache entry; a null or empty StateK means no caching.
/// </summary>
public class GetElectionLinkRequest
{
	public string? StateK { get; set; }
	/// <summary>
	/// Not part of the cache key.
	/// </summary>
	public int? ExcludeElecK { get; set; } = null; //Exclude the Election they are viewing.
	public bool ClearCache { get; set; } = false;
}
