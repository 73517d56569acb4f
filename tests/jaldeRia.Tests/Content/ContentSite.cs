using Bunit;
using jaldeRia.Client;
using jaldeRia.Tests.Site;

namespace jaldeRia.Tests.Content;

/// <summary>
/// A visitor who has already closed the timed popups, opening whole pages through the site's own
/// router and layout.
/// </summary>
internal static class ContentSite
{
    public static TestSite Visitor(SiteApiFactory factory)
    {
        var site = new TestSite(factory);
        foreach (var popup in new[] { "SignUpPopup", "MyVoterGuidePopup" })
            site.JSInterop.Setup<string>("localStorage.getItem", popup).SetResult("{\"shouldNotShowAgain\":true}");
        return site;
    }

    public static IRenderedComponent<Routes> Page(this TestSite site, string uri)
    {
        site.Navigation.NavigateTo(uri);
        return site.Render<Routes>();
    }
}
