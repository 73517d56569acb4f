using AngleSharp.Dom;
using Blazored.LocalStorage;
using Bunit;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Services;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace jaldeRia.Tests.Forms;

/// <summary>
/// The client as its Program starts it (MudBlazor, local storage, the shared and client-only
/// services), rendered by bunit with an HttpClient that calls the test server. Forms open inside
/// the site's own AppStateProvider, under MudBlazor's popover and dialog providers as in the
/// layout.
/// </summary>
public sealed class FormSite : BunitContext
{
    public static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    public FormSite(SiteApiFactory factory)
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddScoped(_ => factory.Server.CreateClient());
        Services.AddMudServices();
        Services.AddBlazoredLocalStorage();
        Services.AddSingleton<LazyCache.IAppCache>(_ => new LazyCache.CachingService());
        Services.AddSharedServices();
        Services.AddClientOnlyServices();
    }

    public NavigationManager Navigation => Services.GetRequiredService<NavigationManager>();

    /// <summary>Navigates to the address and renders the component there, under the app state; the
    /// result holds the popovers and dialogs too.</summary>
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

    /// <summary>The message in the mail folder whose text holds the words, waiting for it (the
    /// services send their mail in the background); null when none comes within a few seconds.</summary>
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

    /// <summary>Waits until the condition holds (the services store some rows in the background).</summary>
    public static async Task Eventually(Func<bool> condition)
    {
        for (var i = 0; i < 100 && !condition(); i++)
            await Task.Delay(50);
        Assert.True(condition());
    }
}

/// <summary>What a visitor does to the forms' MudBlazor fields.</summary>
public static class FormInput
{
    /// <summary>Enters the text in the text field with that label or placeholder.</summary>
    public static void Enter(this IRenderedComponent<IComponent> cut, string labelOrPlaceholder, string text) =>
        cut.FindComponents<MudTextField<string>>()
            .First(x => x.Instance.Label == labelOrPlaceholder || x.Instance.Placeholder == labelOrPlaceholder)
            .Find("input, textarea").Change(text);

    /// <summary>Picks the value in the select with that label.</summary>
    public static void Choose<T>(this IRenderedComponent<IComponent> cut, string label, T value)
    {
        var select = cut.FindComponents<MudSelect<T>>().First(x => x.Instance.Label == label);
        cut.InvokeAsync(() => select.Instance.ValueChanged.InvokeAsync(value)).Wait();
    }

    /// <summary>The button with that text.</summary>
    public static IElement Button(this IRenderedComponent<IComponent> cut, string text) =>
        cut.FindAll("button").Last(x => x.TextContent.Trim() == text);
}
