// Stand-in for an outside service (Radar, IP geocoding) as the maker's service library
// (IVG.Libs.RadarAPI) wraps it: where a client's IP address is located. The browser asks this
// site's server (route IpGeocodeRoute), which locates the calling address from the store's table of
// address blocks (RadarIpGeocodeStandIn).

using System.Net;
using IVG.Libs.RadarAPI.Responses;
using jaldeRia.Stubs;
using Newtonsoft.Json;

namespace IVG.Libs.RadarAPI;

public interface IRadarService
{
    /// <summary>The location of the calling client's IP address.</summary>
    Task<RadarIpGeocodeResponse> GetIpGeocode();
}

public class RadarService : IRadarService
{
    /// <summary>The server route that locates the caller's IP address.</summary>
    public const string IpGeocodeRoute = "api/stub/radar/ip-geocode";

    private readonly HttpClient _httpClient;

    public RadarService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>The caller's location; null when its address is in no known block (for example a
    /// loopback or private address).</summary>
    public async Task<RadarIpGeocodeResponse> GetIpGeocode()
    {
        using var response = await _httpClient.GetAsync(IpGeocodeRoute);
        if (response.StatusCode == HttpStatusCode.NotFound)
        {
            return null!;
        }

        response.EnsureSuccessStatusCode();
        return JsonConvert.DeserializeObject<RadarIpGeocodeResponse>(await response.Content.ReadAsStringAsync())!;
    }
}

/// <summary>
/// Locates an IP address: the zip of the longest known address block it begins with. Loopback,
/// private and unknown addresses are located nowhere.
/// </summary>
public class RadarIpGeocodeStandIn
{
    private readonly DataStore _store;

    public RadarIpGeocodeStandIn(DataStore store)
    {
        _store = store;
    }

    public RadarIpGeocodeResponse? Locate(IPAddress? address)
    {
        if (address == null)
        {
            return null;
        }
        if (address.IsIPv4MappedToIPv6)
        {
            address = address.MapToIPv4();
        }

        var ip = address.ToString();
        lock (_store.Sync)
        {
            var zip = _store.IpLocations
                .Where(x => x.Prefix.Length > 0 && ip.StartsWith(x.Prefix, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(x => x.Prefix.Length)
                .Select(x => _store.Zips.FirstOrDefault(z => z.Zip == x.Zip))
                .FirstOrDefault(x => x != null);
            return zip == null
                ? null
                : new RadarIpGeocodeResponse { Ip = ip, Address = new RadarAddress { Latitude = zip.Lat, Longitude = zip.Long } };
        }
    }
}
