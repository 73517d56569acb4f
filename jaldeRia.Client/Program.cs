/*
 * Registers the WebAssembly app's services, including an HttpClient aimed at the app's own base
 * address, then builds and runs the host.
 */
using Blazored.LocalStorage;
using jaldeRia.Shared.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using MudBlazor.Services;

var builder = WebAssemblyHostBuilder.CreateDefault(args);

builder.Services.AddScoped(_ => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
builder.Services.AddMudServices();
builder.Services.AddBlazoredLocalStorage();
// The shared library's in-memory cache (VG_Cache, behind IClearableLazyCache) wraps LazyCache's.
builder.Services.AddSingleton<LazyCache.IAppCache>(_ => new LazyCache.CachingService());
builder.Services.AddSharedServices();
// These come after the shared services, so if both register one service type, this later
// registration is the one a single injection gets.
builder.Services.AddClientOnlyServices();

await builder.Build().RunAsync();
