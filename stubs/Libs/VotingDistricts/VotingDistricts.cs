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

/// <summary>
/// The districts of an address from the store: the state's districts that cover the address's zip
/// or the whole state, in force on the given date.
/// </summary>
public class VotingDistrictService : IVotingDistrictService
{
    private readonly jaldeRia.Stubs.DataStore _store;
    private readonly IVG.Libs.Services.IAddressService _addressService;

    public VotingDistrictService(jaldeRia.Stubs.DataStore store, IVG.Libs.Services.IAddressService addressService)
    {
        _store = store;
        _addressService = addressService;
    }

    public Task<List<VotingDistrictModel>> GetDistricts(VotingDistrictRequestModel request)
    {
        var normalizedAddress = _addressService.GetNormalizedAddress(request?.Address);
        return normalizedAddress == null
            ? Task.FromResult(new List<VotingDistrictModel>())
            : GetDistricts(normalizedAddress, request!.Date ?? DateTime.Today);
    }

    public Task<List<VotingDistrictModel>> GetDistricts(NormalizedAddressModel normalizedAddress, DateTime asOfDate)
    {
        lock (_store.Sync)
        {
            return Task.FromResult(Districts(_store, normalizedAddress.State, normalizedAddress.Zip, asOfDate));
        }
    }

    internal static List<VotingDistrictModel> Districts(jaldeRia.Stubs.DataStore store, string? stateK, string? zip, DateTime asOfDate)
    {
        return store.VotingDistricts
            .Where(x => string.Equals(x.StateK, stateK, StringComparison.OrdinalIgnoreCase))
            .Where(x => x.Zip == null || x.Zip == zip)
            .Where(x => (x.FromDate == null || x.FromDate <= asOfDate) && (x.ToDate == null || x.ToDate >= asOfDate))
            .OrderBy(x => x.OfficeTypeK).ThenBy(x => x.VotingDistrict)
            .Select(x => new VotingDistrictModel { OfficeTypeK = (IVG.Data.Libs.DbEnums.OfficeType)x.OfficeTypeK, VotingDistrict = x.VotingDistrict })
            .ToList();
    }
}
