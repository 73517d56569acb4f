using jaldeRia.Client.Components._Shared.SocialMedia.ContentModels;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace jaldeRia;

public static class ServerSetup
{
    /// <summary>
    /// Registers every social-media content-model maker of the client, so the page document's
    /// head tags are made by the maker whose routes hold the requested page.
    /// </summary>
    public static IServiceCollection AddSocialMediaContentModelMakers(this IServiceCollection services)
    {
        var makers = typeof(IVoterSiteSocialMediaContentModelMaker).Assembly.GetTypes()
            .Where(t => t is { IsClass: true, IsAbstract: false }
                        && typeof(IVoterSiteSocialMediaContentModelMaker).IsAssignableFrom(t));
        foreach (var maker in makers)
        {
            services.AddScoped(typeof(IVoterSiteSocialMediaContentModelMaker), maker);
        }
        return services;
    }
}

/// <summary>
/// This site's own address, which the shared API services call on the server: the current
/// request's host, else the first address the server listens on.
/// </summary>
public static class SiteAddress
{
    public static Uri Get(IServiceProvider services)
    {
        var request = services.GetRequiredService<IHttpContextAccessor>().HttpContext?.Request;
        if (request != null && request.Host.HasValue)
        {
            return new Uri($"{request.Scheme}://{request.Host}/");
        }
        var address = services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()?
            .Addresses.FirstOrDefault()
                      ?? throw new InvalidOperationException("The server listens on no address.");
        return new Uri(address.Replace("://0.0.0.0", "://127.0.0.1").Replace("://[::]", "://127.0.0.1")
            .Replace("://*", "://127.0.0.1").Replace("://+", "://127.0.0.1").TrimEnd('/') + "/");
    }
}
