// Stand-in for the maker's service library (IVG.Libs.ClientServices): facts about the browser's
// client, such as its public IP address.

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
    private readonly HttpClient _httpClient;

    public ClientService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public Task<UserIPResponse?> GetUserIPAsync()
    {
        throw new NotImplementedException("outside-service stand-in pending");
    }
}
