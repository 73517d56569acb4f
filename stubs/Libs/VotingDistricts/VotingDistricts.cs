// Stand-in for the maker's service library (IVG.Libs.VotingDistricts): the voting districts an
// address lies in (congressional, legislative, county, town, school, ...).

using IVG.Data.Models;
using IVG.Data.Models.VgCache;

namespace IVG.Libs.VotingDistricts;

public interface IVotingDistrictService
{
    /// <summary>The districts of the address in the request, as of its date.</summary>
    Task<List<VotingDistrictModel>> GetDistricts(VotingDistrictRequestModel request);

    /// <summary>The districts a normalized address lies in, as of the given date (districts
    /// change with redistricting).</summary>
    Task<List<VotingDistrictModel>> GetDistricts(NormalizedAddressModel normalizedAddress, DateTime asOfDate);
}

/// <summary>A request for the voting districts of an address.</summary>
public class VotingDistrictRequestModel
{
    /// <summary>The address on one line.</summary>
    public string? Address { get; set; }

    /// <summary>The date the districts are wanted for; today when not given.</summary>
    public DateTime? Date { get; set; }
}
