using Bunit;
using jaldeRia.Client;
using jaldeRia.Tests.Forms;
using jaldeRia.Tests.Site;
using LazyCache;
using LazyCache.Providers;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Tests.Content;

internal static class ContentSite
{
    public static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    /// <summary>
    /// The client as its Program starts it (see <see cref="FormSite"/>), for a visitor who has
    /// already closed the timed sign-up and voter-guide popups, so none opens while a page is
    /// looked at. The client's cache keeps its own memory: a CachingService made without one
    /// shares a single memory with the test server in this process, and the client's and the
    /// server's stats decorators make the same key, so the client would wait on its own
    /// unfinished entry.
    /// </summary>
    public static FormSite Visitor(SiteApiFactory factory)
    {
        var site = new FormSite(factory);
        site.Services.AddSingleton<IAppCache>(_ => new CachingService(new MemoryCacheProvider(new MemoryCache(new MemoryCacheOptions()))));
        foreach (var popup in new[] { "SignUpPopup", "MyVoterGuidePopup" })
            site.JSInterop.Setup<string>("localStorage.getItem", popup).SetResult("{\"shouldNotShowAgain\":true}");
        return site;
    }

    /// <summary>The site's router at the address, with the page inside the site's layout.</summary>
    public static IRenderedComponent<Routes> Page(this FormSite site, string uri)
    {
        site.Navigation.NavigateTo(uri);
        return site.Render<Routes>();
    }
}
