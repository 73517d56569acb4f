using System.Text.RegularExpressions;
using jaldeRia.Shared.Services;
using jaldeRia.Stubs;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Tests.Site;

/// <summary>
/// The server, started from its own Program with its own store and a mail folder of its own, whose
/// shared HttpClient calls the test server; the tests call the routes through the site's own API
/// services.
/// </summary>
public class SiteApiFactory : WebApplicationFactory<Program>
{
    public string MailFolder { get; } = Path.Combine(Path.GetTempPath(), "jaldeRia-site-mail-" + Guid.NewGuid().ToString("N"));

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("Stubs:MailFolder", MailFolder);
        builder.ConfigureTestServices(services =>
        {
            services.AddScoped(_ => Server.CreateClient());
            // The server's cache keeps a memory of its own: a CachingService made without one
            // shares a single memory with every other server and client in this process, and a
            // client's decorator can make the very key the server's decorator then waits on.
            services.AddSingleton<LazyCache.IAppCache>(_ => new LazyCache.CachingService(
                new LazyCache.Providers.MemoryCacheProvider(new Microsoft.Extensions.Caching.Memory.MemoryCache(new Microsoft.Extensions.Caching.Memory.MemoryCacheOptions()))));
        });
    }

    public DataStore Store => Services.GetRequiredService<DataStore>();

    /// <summary>A service of a new scope.</summary>
    public T Get<T>() where T : notnull => Services.CreateScope().ServiceProvider.GetRequiredService<T>();

    public IIVG_ApiService Api => Get<IIVG_ApiService>();

    /// <summary>The text of the newest message written to the recipient, waiting for it (the
    /// services send their mail in the background) up to a few seconds.</summary>
    public async Task<string> WaitForMail(string recipient, int count = 1)
    {
        for (var i = 0; i < 100; i++)
        {
            var files = Directory.Exists(MailFolder)
                ? Directory.GetFiles(MailFolder, "*_" + recipient + ".eml").OrderBy(x => x).ToList()
                : new List<string>();
            if (files.Count >= count)
            {
                return await File.ReadAllTextAsync(files[count - 1]);
            }

            await Task.Delay(50);
        }

        throw new TimeoutException($"No mail number {count} to {recipient} in {MailFolder}.");
    }

    /// <summary>The text of the first message to the recipient that <paramref name="holds"/>
    /// matches, waiting up to a few seconds for it to be written in full.</summary>
    public async Task<string> WaitForMail(string recipient, Regex holds)
    {
        for (var i = 0; i < 100; i++)
        {
            foreach (var file in Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder, "*_" + recipient + ".eml") : [])
            {
                try
                {
                    var text = await File.ReadAllTextAsync(file);
                    if (holds.IsMatch(text))
                    {
                        return text;
                    }
                }
                catch (IOException)
                {
                    // Still being written.
                }
            }

            await Task.Delay(50);
        }

        throw new TimeoutException($"No mail to {recipient} that holds {holds} in {MailFolder}.");
    }

    /// <summary>An address no other test uses.</summary>
    public static string NewEmail(string name) => $"{name}.{Guid.NewGuid():N}@example.org";

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (disposing && Directory.Exists(MailFolder))
        {
            Directory.Delete(MailFolder, true);
        }
    }
}
