using jaldeRia.Client.Components._404;
using jaldeRia.Client.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace jaldeRia.Client;

/// <summary>
/// Hand-built equivalent of a Router markup component: finds the routed page in this assembly,
/// wraps it in MainLayout and shows a not-found banner for unknown routes.
/// </summary>
public class Routes : ComponentBase
{
    /// <summary>
    /// The voter insights index page at its first route, where links to "all insights" lead.
    /// </summary>
    public const string VoterInsightsIndexDefault = "/insights";

    [Inject] private NavigationManager    NavigationManager { get; set; }
    [Inject] private IJSRuntime           JsRuntime         { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Router>(0);
        builder.AddComponentParameter(1, "AppAssembly", typeof(Routes).Assembly);
        // The navigation callback ignores the NavigationContext and only runs the scroll and
        // page-reveal script calls in OnNavigate.
        builder.AddComponentParameter(2, "OnNavigateAsync", EventCallback.Factory.Create<NavigationContext>(this, new Func<Task>(OnNavigate)));
        builder.AddAttribute(3, "Found", (RenderFragment<RouteData>)RenderFound);
        builder.AddAttribute(11, "NotFound", (RenderFragment)RenderNotFound);
        builder.CloseComponent();
    }

    /// <summary>
    /// Sequence numbers 4 to 10 carry on from BuildRenderTree so that each frame number stays
    /// unique and stable across renders.
    /// </summary>
    private RenderFragment RenderFound(RouteData routeData) => builder =>
    {
        builder.OpenComponent<RouteView>(4);
        builder.AddComponentParameter(5, "RouteData", routeData);
        builder.AddComponentParameter(6, "DefaultLayout", typeof(MainLayout));
        builder.CloseComponent();

        // After each navigation, focus goes to the first h1 on the new page.
        builder.OpenComponent<FocusOnNavigate>(8);
        builder.AddComponentParameter(9, "RouteData", routeData);
        builder.AddComponentParameter(10, "Selector", "h1");
        builder.CloseComponent();
    };

    private void RenderNotFound(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(12);
        builder.AddAttribute(13, "ChildContent", (RenderFragment)(title => title.AddContent(14, "Not found")));
        builder.CloseComponent();

        // The banner reads its text through the app state, so like a page it is drawn inside
        // MainLayout.
        builder.OpenComponent<LayoutView>(15);
        builder.AddComponentParameter(17, "Layout", typeof(MainLayout));
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<PageNotFoundBanner>(16);
            body.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private async Task OnNavigate()
    {

        // Awaited so the scroll to the top finishes before the reveal timer starts.
        await JsRuntime.InvokeVoidAsync("goToTop");
        var absolutePath =  NavigationManager.ToAbsoluteUri(NavigationManager.Uri).AbsolutePath;

        // Fire-and-forget: navigation does not wait for the reveal. Teltanix paths get a 3000
        // ms delay and all other paths get 1500 ms.
        _ = JsRuntime.InvokeVoidAsync("showPage", absolutePath.Contains("/teltanix") ? 3000 : 1500);

    }
}
