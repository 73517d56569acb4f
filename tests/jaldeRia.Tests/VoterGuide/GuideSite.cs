using Blazored.LocalStorage;
using Bunit;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Services;
using jaldeRia.Tests.Elections;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace jaldeRia.Tests.VoterGuide;

/// <summary>
/// The client as its Program starts it (MudBlazor, local storage, the shared and client-only
/// services), rendered by bunit with an HttpClient that calls the test server. Pages open inside
/// the site's own AppStateProvider, which makes the visitor's voter as the site does.
/// </summary>
public sealed class GuideSite : BunitContext
{
    public GuideSite(ElectionApiFactory factory)
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddScoped(_ => factory.Server.CreateClient());
        Services.AddMudServices();
        Services.AddBlazoredLocalStorage();
        Services.AddSingleton<LazyCache.IAppCache>(_ => new LazyCache.CachingService());
        Services.AddSharedServices();
        Services.AddClientOnlyServices();
    }

    /// <summary>Navigates to the address and renders the page there, under the app state.</summary>
    public IRenderedComponent<AppStateProvider> Open<TPage>(string uri, params (string Name, object? Value)[] parameters)
        where TPage : IComponent
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo(uri);
        RenderFragment page = builder =>
        {
            builder.OpenComponent<TPage>(0);
            foreach (var (name, value) in parameters)
                builder.AddComponentParameter(1, name, value);
            builder.CloseComponent();
        };
        // The site's layout holds MudBlazor's popover and dialog providers around the pages.
        return Render<AppStateProvider>(builder =>
        {
            builder.OpenComponent<MudPopoverProvider>(0);
            builder.CloseComponent();
            builder.OpenComponent<MudDialogProvider>(1);
            builder.CloseComponent();
            builder.OpenComponent<AppStateProvider>(2);
            builder.AddComponentParameter(3, nameof(AppStateProvider.OkView), (RenderFragment<AppStateProvider>)(_ => page));
            builder.CloseComponent();
        });
    }
}
