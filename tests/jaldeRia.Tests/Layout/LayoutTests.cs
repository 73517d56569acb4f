/*
 * Opens the client through LayoutSite at an address and checks the layout's banners and error
 * views, the app state's voter, partner and culture, and the language switch against the fixture's
 * server. Tests that need the voter call AppState, which waits until the provider has made one.
 * Tests that need markup render Routes or MainLayout and wait up to Wait. Drops, and edits of
 * factory.Store made under its Sync lock, change what the server answers partway through a test.
 */
using Bunit;
using jaldeRia.Client;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Client.Layout;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;

namespace jaldeRia.Tests.Layout;

public class LayoutTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task APageOpensInTheLayoutWithItsSharedBannersAllFilledFromTheServer()
    {
        await using var site = new LayoutSite(factory, "/faq");
        var cut = site.Render<Routes>();

        cut.WaitForAssertion(() => Assert.Contains("Keep the voter guides free", cut.Markup), Wait);
        Assert.Contains("Frequently Asked Questions", cut.Markup);
        // The site's own visitor sees the whole footer (Our Partners is hidden for a partner's
        // visitors).
        Assert.Contains("ABOUT US", cut.Markup);
        Assert.Contains("Our Partners", cut.Markup);
        Assert.Contains("Copyright © 2019-2023 - tordeVik", cut.Markup);
        // A stored app state shows the layout wrote the visitor to local storage; the language
        // test reads that value back the same way.
        Assert.NotNull(site.StoredAppState());
    }

    [Fact]
    public async Task AnUnknownRouteShowsTheNotFoundTextInsideTheLayout()
    {
        await using var site = new LayoutSite(factory, "/no-such-page");
        var cut = site.Render<Routes>();

        cut.WaitForAssertion(() => Assert.Contains("Page Not Found", cut.Markup), Wait);
        Assert.Contains(cut.FindAll("a"), a => a.TextContent == "home page" && a.GetAttribute("href") == "/");
        Assert.Contains("ABOUT US", cut.Markup);
    }

    [Fact]
    public async Task APageThatFailsShowsTheGlobalErrorBetweenTheMenuAndTheFooter()
    {
        await using var site = new LayoutSite(factory, "/");
        // MainLayout is given a body that throws while initialising. The global error text must
        // then appear while the menu and footer still draw.
        var cut = site.Render<MainLayout>(p => p.Add(x => x.Body, b =>
        {
            b.OpenComponent<FailingPage>(0);
            b.CloseComponent();
        }));

        cut.WaitForAssertion(() => Assert.Contains("ABOUT US", cut.Markup), Wait);
        Assert.Contains("An Unexpected Error Occurred.", cut.Markup);
        Assert.Contains("Try reloading.", cut.Markup);
        Assert.Contains("My TeltaNix", cut.Markup);
    }

    private class FailingPage : ComponentBase
    {
        protected override void OnInitialized() => throw new InvalidOperationException("page failed");
    }

    [Fact]
    public async Task WhenTheVoterLookupFailsTheVisitorIsMadeByTheUpsert()
    {
        await using var site = new LayoutSite(factory, "/faq");
        // Only the lookup of a voter by number (/api/voter/ followed by digits) is dropped. The
        // voter the provider ends with must still have a positive key held in the store, with the
        // iVG partner and en-US culture.
        site.Drops = request => System.Text.RegularExpressions.Regex.IsMatch(request.RequestUri!.AbsolutePath, @"^/api/voter/\d+$");

        var voter = site.AppState().AppState!.Voter;

        Assert.Contains(factory.Store.Voters, x => x.VoterK == voter.VoterK && voter.VoterK > 0);
        Assert.Equal(("iVG", "en-US"), (voter.mrPartnerK, voter.mrCulture));
    }

    [Fact]
    public async Task AMenuLinkIsMarkedWhileItsAddressIsOpen()
    {
        await using var site = new LayoutSite(factory, "/insights/how-early-voting-works");
        // Each call renders a fresh link with the given match at /insights/how-early-voting-works.
        // Prefix on /insights is marked, All on /insights is not, and another path's Prefix is
        // not.
        IRenderedComponent<PRIVEMEX_NavLink> Link(string href, NavLinkMatch match) => site.Render<PRIVEMEX_NavLink>(p => p
            .Add(x => x.Href, href).Add(x => x.Match, match).Add(x => x.ActiveClass, "active-nav-item"));

        Assert.Contains("active-nav-item", Link("/insights", NavLinkMatch.Prefix).Find(".mud-nav-item").ClassName);
        Assert.DoesNotContain("active-nav-item", Link("/insights", NavLinkMatch.All).Find(".mud-nav-item").ClassName);
        Assert.DoesNotContain("active-nav-item", Link("/teltanix", NavLinkMatch.Prefix).Find(".mud-nav-item").ClassName);
    }

    [Theory]
    [InlineData("WFA", "WFA")]
    [InlineData("GAPRAY", "iVG")]
    [InlineData("NOSUCH", "iVG")]
    public async Task OnlyAnActivePartnerOfABannerOrStateTypeBrandsTheVisit(string partner, string expected)
    {
        // An active WFA brands the voter. GAPRAY and an unknown key both leave the voter on iVG.
        await using var site = new LayoutSite(factory, "/?partner=" + partner);

        Assert.Equal(expected, site.AppState().AppState!.Voter.mrPartnerK);
    }

    [Fact]
    public async Task ResetCacheLooksThePartnerUpAfresh()
    {
        async Task<string> PartnerOfAVisitTo(string uri)
        {
            await using var site = new LayoutSite(factory, uri);
            return site.AppState().AppState!.Voter.mrPartnerK;
        }

        Assert.Equal("TXV", await PartnerOfAVisitTo("/?partner=TXV"));
        // TXV is deactivated in the store under its Sync lock. A plain visit still gets TXV
        // afterwards, so the partner answer is cached, while resetCache=Yes makes the lookup run
        // again and fall back to iVG.
        lock (factory.Store.Sync)
        {
            factory.Store.Partners.Single(x => x.PartnerK == "TXV").IsActive = false;
        }

        Assert.Equal("TXV", await PartnerOfAVisitTo("/?partner=TXV"));
        Assert.Equal("iVG", await PartnerOfAVisitTo("/?partner=TXV&resetCache=Yes"));
    }

    [Fact]
    public async Task TheCultureParameterGivesTheVoterThatCultureAndTheCommonTextsInIt()
    {
        await using var site = new LayoutSite(factory, "/?culture=es-US");
        var state = site.AppState().AppState!;

        // Both the voter's culture and the common page texts follow the culture query value.
        Assert.Equal("es-US", state.MrCulture);
        Assert.Equal("Leer más", state.CommonPageContents.ReadMore);
    }

    [Fact]
    public async Task SwitchingLanguageRedrawsTheLayoutInItAndKeepsItForTheStoredVoter()
    {
        await using var site = new LayoutSite(factory, "/faq");
        var cut = site.Render<Routes>();
        cut.WaitForAssertion(() => Assert.Contains("My TeltaNix", cut.Markup), Wait);

        var provider = cut.FindComponent<AppStateProvider>().Instance;
        // SwitchLanguage runs through the renderer's dispatcher, after which the menu text redraws
        // in Spanish.
        await cut.InvokeAsync(() => provider.SwitchLanguage("es-US"));

        cut.WaitForAssertion(() => Assert.Contains("Mi TeltaNix", cut.Markup), Wait);
        // A new visit seeded with the first visit's last stored app state resumes the same voter
        // in the switched culture.
        await using var nextVisit = new LayoutSite(factory, "/", site.StoredAppState());
        var state = nextVisit.AppState().AppState!;
        Assert.Equal(provider.AppState!.Voter.VoterK, state.Voter.VoterK);
        Assert.Equal("es-US", state.MrCulture);
    }
}
