/*
 * Registers the Blazored-based local storage capability check as scoped, so each scope gets its
 * own instance and its own cached probe result.
 */
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Shared.Services.BrowserInfo.LocalStorage;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddLocalStorageCapabilities(this IServiceCollection services)
    {
        services.AddScoped<ILocalStorageCapabilitiesService, BlazoredLocalStorageCapabilitiesService>();
        return services;
    }
}
