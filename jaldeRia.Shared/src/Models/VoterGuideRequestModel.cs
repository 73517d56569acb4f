/*
 * Describes a voter guide request and defines when two requests count as the same.
 * VoterGuideRequestComparer compares the election key, state key, year, request type and search
 * address, and ignores the normalized address, culture, cache flag and voter key.
 */
using System.Diagnostics.CodeAnalysis;
using IVG.Data.Models.VgCache;
using jaldeRia.Shared.Services.VoterGuide;

namespace jaldeRia.Shared.Models;

/// <summary>
/// Parameters for building a teltanix.
/// </summary>
public class VoterGuideRequestModel
{
    public NormalizedAddressModel? NormalizedAddress { get; set; }
    public required VoterGuideRequestType VoterGuideRequestType { get; set; }
    //need either
    public int? ElecK { get; set; }
    public string? StateK { get; set; }

    public string? SearchAddress { get; set; }
    public int? Year { get; set; }
    public string CultureInfoK { get; set; } = "en-US";
    public bool ClearCache { get; set; } = false;
    public int VoterK { get; set; } = 0;

}

public sealed class VoterGuideRequestComparer : IEqualityComparer<VoterGuideRequestModel>
{
    /// <summary>
    /// Addresses are trimmed and uppercased before comparison, so " 12 main st" matches "12 MAIN ST
    /// ", and a null address matches an empty one.
    /// </summary>
    public bool Equals(VoterGuideRequestModel? x, VoterGuideRequestModel? y)
    {
        // Two nulls are equal; exactly one null is not.
        if (x == null && y == null)
        {
            return true;
        }
        else if (x == null || y == null)
        {
            return false;
        }
        else if (x.ElecK == y.ElecK && x.StateK == y.StateK &&
            (x.SearchAddress??"").ToUpper().Trim() == (y.SearchAddress??"").ToUpper().Trim() &&
            x.Year == y.Year &&
            x.VoterGuideRequestType == y.VoterGuideRequestType)
        {
            return true;
        }
        return false;

    }

    public int GetHashCode([DisallowNull] VoterGuideRequestModel obj)
    {
        if (obj == null)
        {
            return 0;
        }
        // Only ElecK is hashed, so requests that are equal under Equals always share a hash code,
        // while requests that differ only in other fields land in the same bucket.
        return obj.ElecK.GetHashCode();
    }
}
