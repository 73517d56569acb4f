// Stand-in for an outside service (Radar, IP geocoding) as the maker's service library
// (IVG.Libs.RadarAPI.Responses) wraps it: the answer to an IP geocode request.

namespace IVG.Libs.RadarAPI.Responses;

public class RadarIpGeocodeResponse
{
    /// <summary>The IP address that was located.</summary>
    public string Ip { get; set; } = "";

    /// <summary>Where the address is.</summary>
    public RadarAddress Address { get; set; } = new();
}

public class RadarAddress
{
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}
