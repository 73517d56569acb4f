using jaldeRia.Shared.Services;
using jaldeRia.Stubs;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Tests.Elections;

/// <summary>
/// The server, started from its own Program, whose shared HttpClient calls the test server; the
/// tests call the routes through the site's own API services.
/// </summary>
public class ElectionApiFactory : WebApplicationFactory<Program>
{
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureTestServices(services => services.AddScoped(_ => Server.CreateClient()));
    }

    public DataStore Store => Services.GetRequiredService<DataStore>();

    /// <summary>A service of a new scope (the scope lives as long as the test class).</summary>
    public T Get<T>() where T : notnull => Services.CreateScope().ServiceProvider.GetRequiredService<T>();

    public IIVG_ApiService Api => Get<IIVG_ApiService>();
}
