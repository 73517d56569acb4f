// Registers the stand-ins: the in-memory store over the seed file, the stand-in repositories and
// the maker's services, and the outside-service stand-ins. The server start calls AddStubs.

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Stubs;

public class StubOptions
{
    /// <summary>The seed file, relative to the server's content root.</summary>
    public string SeedFile { get; set; } = "";

    /// <summary>The folder that the email stand-in writes each message to, relative to the
    /// server's content root.</summary>
    public string MailFolder { get; set; } = "";
}

public static partial class StubServiceCollectionExtensions
{
    public static IServiceCollection AddStubs(this IServiceCollection services, IConfiguration configuration,
        string contentRootPath)
    {
        var options = configuration.GetSection("Stubs").Get<StubOptions>() ?? new StubOptions();
        options.SeedFile = Path.GetFullPath(Path.Combine(contentRootPath, options.SeedFile));
        options.MailFolder = Path.GetFullPath(Path.Combine(contentRootPath, options.MailFolder));
        services.AddSingleton(options);
        // Loaded now, not on first use: the static lookups and stored procedures read
        // DataStore.Current, which may be asked before any repository is made.
        services.AddSingleton(DataStore.Load(options.SeedFile));

        AddElectionStandIns(services);
        AddSiteStandIns(services);
        return services;
    }

    /// <summary>Elections, races, candidates, ballot measures, offices, districts, addresses,
    /// geocoding, search, stats and lookups.</summary>
    static partial void AddElectionStandIns(IServiceCollection services);

    /// <summary>Content, FAQs, articles, issue articles, partners, store items, cultures,
    /// subscribers, voters, visits, sign-up forms, email, postcards, prayer sign-ups and the CRM
    /// form.</summary>
    static partial void AddSiteStandIns(IServiceCollection services);
}
