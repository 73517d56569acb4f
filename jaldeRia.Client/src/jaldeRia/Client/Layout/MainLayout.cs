/*
 * Wraps every routed page in the app shell. The outer layer is an AppStateProvider, inside it come
 * the MudBlazor theme and service providers, then a fetched MainLayoutContent cascaded to
 * descendants, and finally the top menu, the page body inside an ErrorBoundary, and the footer.
 * AppStateProvider and FetchContent each receive a MainLayoutLoadingView as LoadingView, and the
 * inner layers are built only from their OkView fragments. A captured reference to the
 * AppStateProvider lets RenderApp copy the debug flag, read from the "d" query parameter, into
 * AppState. Paths starting with /print-ballot render the body without menu, footer or error
 * boundary.
 */
using jaldeRia.Client.Components;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Client.Config;
using jaldeRia.Shared.Services.BrowserInfo;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Utilities;
using IVG.Libs.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Layout;

public class MainLayout : LayoutComponentBase
{
  

    [Inject] public required ILogger<AppStateProvider>  Logger             { get; set; }

    [Inject] public required IBrowserInfoService BrowserInfoService { get; set; }
    [Inject] public required ILogger<MainLayout>  _logger             { get; set; }
    [Inject] public required NavigationManager    NavigationManager   { get; set; }
    


    private AppStateProvider? _appStateProvider;
    /// <summary>
    /// Throws when the provider reference has not been captured yet or its AppState is null.
    /// RenderApp and RenderMainContent both read through this getter.
    /// </summary>
    private AppState _appState => _appStateProvider?.AppState ?? throw new Exception("AppState was null when it shouldn't have been");

    private bool _debugMode = false;
    protected override async Task OnInitializedAsync()
    {
        _logger.LogEntryExit(this, LogLevel.Trace, nameof(OnInitializedAsync));
        await base.OnInitializedAsync();


        // The debug flag is read once, at initialization, from the query string.
        if(NavigationManager.TryGetQueryString<string?>("d", out var debugF))
        {
            // "?d=1" and "?d= 1 " give true, "?d=0" gives false, and without "d" the flag stays
            // false.
            _debugMode = debugF.Trim().ToLower() == "1";
        }
    }

    private bool IsPrintPage()
    {
        var uri   = new Uri(NavigationManager.Uri);
        var data  = uri.LocalPath;

        // This is a prefix test on the path only, ignoring case. "/Print-Ballot/7" matches, and so
        // does "/print-ballots".
        var str = data.StartsWith("/print-ballot", StringComparison.CurrentCultureIgnoreCase);
        return str;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AppStateProvider>(0);
        // The fragment ignores the provider argument it is given and uses the reference captured
        // below through _appState.
        builder.AddAttribute(1, "OkView", (RenderFragment<AppStateProvider>)(_ => RenderApp));
        builder.AddAttribute(38, "LoadingView", (RenderFragment)(loading =>
        {
            loading.OpenComponent<MainLayoutLoadingView>(39);
            loading.CloseComponent();
        }));
        // RenderApp and RenderMainContent reach AppState only through this captured instance.
        builder.AddComponentReferenceCapture(40, value => _appStateProvider = (AppStateProvider)value);
        builder.CloseComponent();

        // Sits outside AppStateProvider, so the loader element exists during both the loading and
        // the ok view. It starts hidden by d-none.
        builder.AddMarkupContent(42, "<div class=\"fixed-center fade-in d-none\" id=\"page-loader\"><div class=\"page-loader\"><div class=\"line\"></div>\r\n        <div class=\"line\"></div>\r\n        <div class=\"line\"></div></div></div>");
    }

    private void RenderApp(RenderTreeBuilder builder)
    {
        // Runs on every OkView render, so AppState.DebugMode is reset to this layout's
        // query-derived value each time.
        _appState.DebugMode = _debugMode;

        builder.OpenComponent<MudThemeProvider>(2);
        builder.AddComponentParameter(3, "Theme", IVG_Theme.Theme);
        builder.CloseComponent();

        // MudBlazor 7 draws every popover (menus, selects, tooltips) through this provider.
        builder.OpenComponent<MudPopoverProvider>(4);
        builder.CloseComponent();

        builder.OpenComponent<MudSnackbarProvider>(5);
        builder.CloseComponent();

        builder.OpenComponent<MudDialogProvider>(7);
        builder.CloseComponent();

        builder.OpenComponent<FetchContent<MainLayoutContent>>(9);
        builder.AddComponentParameter(10, "ComponentK", MainLayoutContent.Id);
        // Curried fragment: the outer "contents" is the fetched MainLayoutContent, and the inner
        // "content" is the RenderTreeBuilder.
        builder.AddAttribute(11, "OkView", (RenderFragment<MainLayoutContent>)(contents => content => RenderContents(content, contents)));
        builder.AddAttribute(36, "LoadingView", (RenderFragment)(loading =>
        {
            loading.OpenComponent<MainLayoutLoadingView>(37);
            loading.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderContents(RenderTreeBuilder builder, MainLayoutContent contents)
    {
        // This cascade is what feeds FooterMenu's [CascadingParameter] and any other descendant
        // asking for MainLayoutContent.
        builder.OpenComponent<CascadingValue<MainLayoutContent>>(12);
        builder.AddComponentParameter(13, "Value", contents);
        builder.AddAttribute(14, "ChildContent", (RenderFragment)RenderPage);
        builder.CloseComponent();
    }

    private void RenderPage(RenderTreeBuilder builder)
    {
        // Print pages still sit inside the providers and the content cascade, but bypass the
        // ErrorBoundary, so an error in their body is not caught here.
        if (IsPrintPage())
        {
            builder.AddContent(15, Body);
            return;
        }

        builder.OpenComponent<MudLayout>(16);
        builder.AddComponentParameter(17, "Class", "d-flex flex-column");
        builder.AddComponentParameter(18, "Style", "height: 100vh");
        builder.AddAttribute(19, "ChildContent", (RenderFragment)(layout =>
        {
            layout.OpenComponent<TopMenu>(20);
            layout.CloseComponent();

            layout.OpenComponent<MudMainContent>(22);
            layout.AddComponentParameter(23, "Class", "flex-1 fade-in appear");
            // Gives the main content element the id "main-content".
            layout.AddComponentParameter(24, "UserAttributes", new Dictionary<string, object> { ["id"] = "main-content" });
            layout.AddAttribute(25, "ChildContent", (RenderFragment)RenderMainContent);
            layout.CloseComponent();

            layout.OpenComponent<FooterMenu>(35);
            layout.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderMainContent(RenderTreeBuilder builder)
    {
        // Only the body and debugging panel are inside this boundary; TopMenu and FooterMenu
        // render outside it and stay up when the page throws.
        builder.OpenComponent<ErrorBoundary>(26);
        builder.AddAttribute(27, "ChildContent", (RenderFragment)(content =>
        {
            if (_appState.DebugMode)
            {
                content.OpenComponent<DebuggingInformation>(28);
                content.AddComponentParameter(29, "AppState", _appState);
                content.CloseComponent();
            }

            content.AddContent(30, Body);
        }));
        // Curried like the OkView above: "exception" is the caught error and "error" is the
        // builder.
        builder.AddAttribute(31, "ErrorContent", (RenderFragment<Exception>)(exception => error =>
        {
            error.OpenComponent<GlobalErrorContent>(32);
            error.AddComponentParameter(33, "Exception", exception);
            error.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
