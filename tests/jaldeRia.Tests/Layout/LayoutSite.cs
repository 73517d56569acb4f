using Bunit;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Tests.Layout;

/// <summary>
/// The client as its Program starts it (see <see cref="TestSite"/>), at an address. The browser's local
/// storage is bunit's JS interop: what the site writes is in its invocations, and a stored value is
/// handed back by setting up "localStorage.getItem". The host environment, which the WebAssembly
/// host supplies in the browser, is a production one.
/// </summary>
public sealed class LayoutSite : TestSite
{
    public LayoutSite(WebApplicationFactory<Program> factory, string uri, string? storedAppState = null)
        : base(factory)
    {
        if (storedAppState != null)
            JSInterop.Setup<string>("localStorage.getItem", StorageKey.AppState.ToString()).SetResult(storedAppState);
        Services.AddSingleton<IWebAssemblyHostEnvironment>(new BrowserEnvironment());
        Navigation.NavigateTo(uri);
    }

    /// <summary>The app state provider alone, waited for until it has made the visitor.</summary>
    public AppStateProvider AppState()
    {
        var cut = Render<AppStateProvider>(p => p.Add(x => x.OkView, _ => _ => { }));
        cut.WaitForState(() => cut.Instance.AppState != null, TimeSpan.FromSeconds(30));
        return cut.Instance;
    }

    /// <summary>What the site last wrote under the app state's local storage key.</summary>
    public string? StoredAppState() => JSInterop.Invocations["localStorage.setItem"]
        .LastOrDefault(x => (string?)x.Arguments[0] == StorageKey.AppState.ToString()).Arguments?[1] as string;

    private sealed class BrowserEnvironment : IWebAssemblyHostEnvironment
    {
        public string Environment => "Production";
        public string BaseAddress => "http://localhost/";
    }
}
