// Stand-in for an outside service (Radar, IP geocoding) as the maker's service library
// (IVG.Libs.RadarAPI) wraps it: where a client's IP address is located.

using IVG.Libs.RadarAPI.Responses;

namespace IVG.Libs.RadarAPI;

public interface IRadarService
{
    /// <summary>The location of the calling client's IP address.</summary>
    Task<RadarIpGeocodeResponse> GetIpGeocode();
}

public class RadarService : IRadarService
{
    private readonly HttpClient _httpClient;

    public RadarService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public Task<RadarIpGeocodeResponse> GetIpGeocode()
    {
        throw new NotImplementedException("outside-service stand-in pending");
    }
}
