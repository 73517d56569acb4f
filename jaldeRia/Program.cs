using jaldeRia;
using jaldeRia.Components;
using jaldeRia.Shared.Services;
using jaldeRia.Shared.Utilities;
using jaldeRia.Stubs;
using MudBlazor.Services;

var builder = WebApplication.CreateBuilder(args);
// The client's files (its wwwroot, the framework files, MudBlazor's) are served from the build
// output in every environment, not only in Development.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents()
    .AddInteractiveWebAssemblyComponents();

builder.Services.AddHttpContextAccessor();
builder.Services.AddDistributedMemoryCache();
// The shared library's in-memory cache (VG_Cache, behind IClearableLazyCache) wraps LazyCache's.
builder.Services.AddSingleton<LazyCache.IAppCache>(_ => new LazyCache.CachingService());
builder.Services.AddMudServices();
builder.Services.AddSingleton<IAppSettings>(
    builder.Configuration.GetSection(nameof(AppSettings)).Get<AppSettings>()!);
// The shared services call this site's own API through an HttpClient; on the server that is the
// site's own address (the first of --urls).
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = SiteAddress.Get(sp) });

builder.Services.AddSharedServices();
builder.Services.AddServerOnlyServices();
// The server's services (search, stats, voters) map their results with AutoMapper, which the shared
// library registers for the browser only (AddClientOnlyServices).
builder.Services.AddAutoMapper(typeof(ServiceCollectionExtension).Assembly);
builder.Services.AddStubs(builder.Configuration, builder.Environment.ContentRootPath);
builder.Services.AddSocialMediaContentModelMakers();

var app = builder.Build();

if (app.Environment.IsDevelopment())
{
    app.UseWebAssemblyDebugging();
}

app.UseAntiforgery();
app.MapStaticAssets();
app.MapApiEndpoints();
app.MapRazorComponents<App>()
    .AddInteractiveWebAssemblyRenderMode()
    .AddAdditionalAssemblies(typeof(jaldeRia.Client.Routes).Assembly);
// A path that no page claims still gets the page document, so the client's router shows its
// not-found view.
app.MapFallback("{*path:nonfile}", () => new Microsoft.AspNetCore.Http.HttpResults.RazorComponentResult<App>());

app.Run();

public partial class Program;
