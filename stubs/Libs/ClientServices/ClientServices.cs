// Stand-in for the maker's service library (IVG.Libs.ClientServices): facts about the browser's
// client, such as its public IP address, which this site's server tells it (route IpRoute).

namespace IVG.Libs.ClientServices;

public interface IClientService
{
    /// <summary>The public IP address the site sees for this client; null when it cannot be
    /// found.</summary>
    Task<UserIPResponse?> GetUserIPAsync();
}

/// <summary>The answer to an IP address request.</summary>
public class UserIPResponse
{
    public string IP { get; set; } = "";
}

public class ClientService : IClientService
{
    /// <summary>The server route that answers with the caller's address as plain text.</summary>
    public const string IpRoute = "api/ip";

    private readonly HttpClient _httpClient;

    public ClientService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<UserIPResponse?> GetUserIPAsync()
    {
        try
        {
            using var response = await _httpClient.GetAsync(IpRoute);
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }

            var ip = (await response.Content.ReadAsStringAsync()).Trim();
            return ip.Length == 0 ? null : new UserIPResponse { IP = ip };
        }
        catch (HttpRequestException)
        {
            return null;
        }
    }
}
