using Blazored.LocalStorage;
using Bunit;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Services;
using jaldeRia.Tests.Site;
using LazyCache;
using LazyCache.Providers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace jaldeRia.Tests;

/// <summary>
/// The client as its Program starts it (MudBlazor, local storage, the shared and client-only
/// services), rendered by bunit with an HttpClient that calls the test server over a network that
/// drops the requests <see cref="Drops"/> picks, as a failing connection does. Pages and forms open
/// inside the site's own AppStateProvider, which makes the visitor's voter as the site does, under
/// MudBlazor's popover and dialog providers as in the layout.
/// </summary>
public class TestSite : BunitContext
{
    public static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    public TestSite(WebApplicationFactory<Program> factory)
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddScoped(_ => new HttpClient(new Network(this, factory.Server.CreateHandler())) { BaseAddress = factory.Server.BaseAddress });
        Services.AddMudServices();
        Services.AddBlazoredLocalStorage();
        // A memory of its own: a CachingService made without one shares a single memory with every
        // server and client in this process.
        Services.AddSingleton<IAppCache>(_ =>
            new CachingService(new MemoryCacheProvider(new MemoryCache(new MemoryCacheOptions()))));
        Services.AddSharedServices();
        Services.AddClientOnlyServices();
    }

    public Func<HttpRequestMessage, bool> Drops { get; set; } = _ => false;

    private sealed class Network(TestSite site, HttpMessageHandler server) : DelegatingHandler(server)
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            site.Drops(request) ? throw new HttpRequestException("The network dropped " + request.RequestUri) : base.SendAsync(request, cancellationToken);
    }

    public NavigationManager Navigation => Services.GetRequiredService<NavigationManager>();

    public IRenderedComponent<IComponent> Open<TComponent>(string uri, params (string Name, object? Value)[] parameters)
        where TComponent : IComponent
    {
        Navigation.NavigateTo(uri);
        RenderFragment content = builder =>
        {
            builder.OpenComponent<TComponent>(0);
            foreach (var (name, value) in parameters)
                builder.AddComponentParameter(1, name, value);
            builder.CloseComponent();
        };
        return Render(builder =>
        {
            builder.OpenComponent<MudPopoverProvider>(0);
            builder.CloseComponent();
            builder.OpenComponent<MudDialogProvider>(1);
            builder.CloseComponent();
            builder.OpenComponent<AppStateProvider>(2);
            builder.AddComponentParameter(3, nameof(AppStateProvider.OkView), (RenderFragment<AppStateProvider>)(_ => content));
            builder.CloseComponent();
        });
    }

    public static async Task<string?> MailWith(SiteApiFactory factory, string words, int waitMs = 5000)
    {
        for (var waited = 0; ; waited += 50)
        {
            var found = Directory.Exists(factory.MailFolder)
                ? Directory.GetFiles(factory.MailFolder).Select(File.ReadAllText).FirstOrDefault(x => x.Contains(words))
                : null;
            if (found != null || waited >= waitMs)
                return found;
            await Task.Delay(50);
        }
    }

    public static async Task Eventually(Func<bool> condition)
    {
        for (var i = 0; i < 100 && !condition(); i++)
            await Task.Delay(50);
        Assert.True(condition());
    }
}
