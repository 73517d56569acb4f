// Stand-in for the maker's data library (IVG.Data): the normalized address model of the cache (VgCache) data.

namespace IVG.Data.Models.VgCache;

/// <summary>
/// An address as the address service understood it, with its parts and its place.
/// </summary>
public class NormalizedAddressModel
{
    /// <summary>
    /// The whole address on one line, for example "1 MAIN ST, AUSTIN, TX 78701".
    /// </summary>
    public string NormalizedAddress { get; set; } = string.Empty;

    public string StreetAddress { get; set; } = string.Empty;

    public string City { get; set; } = string.Empty;

    public string State { get; set; } = string.Empty;

    public string Zip { get; set; } = string.Empty;

    public string County { get; set; } = string.Empty;

    /// <summary>
    /// Latitude as text; empty when the address could not be placed.
    /// </summary>
    public string Lat { get; set; } = string.Empty;

    /// <summary>
    /// Longitude as text; empty when the address could not be placed.
    /// </summary>
    public string Long { get; set; } = string.Empty;

    /// <summary>
    /// True when only part of the address (for example the street but not the number) was found.
    /// </summary>
    public bool PartialMatch { get; set; }
}
