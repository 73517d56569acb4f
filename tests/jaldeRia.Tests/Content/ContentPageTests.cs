/*
 * Renders whole site pages through ContentSite.Visitor, which opens them via the site's router
 * with the timed popups already dismissed, and checks that each page shows text drawn from the
 * seed data behind SiteApiFactory. Each test makes its own TestSite and disposes it with await
 * using, while the factory, an xUnit class fixture, is shared by all the tests of the class.
 * Content arrives asynchronously, so every test first waits with WaitForAssertion, up to
 * TestSite.Wait, before checking anything else on the page.
 */
using Bunit;
using jaldeRia.Client.Components.Demo;
using jaldeRia.Client.Components.Issues;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Tests.Content;

public class ContentPageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    /// <summary>
    /// Each row pairs a route with a phrase from that page's content; the issue row also passes a
    /// culture in the query string, so the Spanish text must come back.
    /// </summary>
    [Theory]
    [InlineData("/privacy", "We do not sell it.")]
    [InlineData("/sitemap", "Every page of the site in one place.")]
    [InlineData("/give", "Make your check payable to tordeVik")]
    [InlineData("/act", "Compare the party platforms")]
    [InlineData("/demo/gauges", "Leans Conservative")]
    [InlineData("/demo/hero", "Title of image: Utah_cap")]
    [InlineData("/issue/6?culture=es-US", "Seguridad fronteriza")]
    [InlineData("/act/become-panelist", "13,000+")]
    public async Task APageShowsItsContent(string uri, string text)
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page(uri);

        // Passes as soon as the markup contains the text; if it never does within TestSite.Wait,
        // the test fails.
        cut.WaitForAssertion(() => Assert.Contains(text, cut.Markup), TestSite.Wait);
    }

    [Fact]
    public async Task TheSiteMapsIssueAndStyleLinksLeadToThosePages()
    {
        await using var site = ContentSite.Visitor(factory);
        var map = site.Page("/sitemap");
        // Waits for the styles link because the site map fills in after the first render; a
        // FindAll made earlier could see too few links.
        map.WaitForAssertion(() => map.Find("a[href='/demo/styles']"), TestSite.Wait);
        // Keeps the links whose text starts with "Issue - " plus the "Demo - Styles" link, so the
        // count of seven covers both kinds together.
        var links = map.FindAll("a").Where(x => x.TextContent.StartsWith("Issue - ") || x.TextContent == "Demo - Styles").ToList();

        Assert.Equal(7, links.Count);
        // Opens each link's href as a fresh page and reads the page type the router chose from
        // RouteView's RouteData, so a link that routes to another page, or to none, fails the
        // test.
        Assert.All(links, link => Assert.Equal(link.TextContent == "Demo - Styles" ? typeof(StylesPage) : typeof(IssueLandingPage),
            site.Page(link.GetAttribute("href")!).FindComponent<RouteView>().Instance.RouteData.PageType));
    }

    [Fact]
    public async Task AboutUsOpensABioAndShowsTheResearchFigures()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/about");
        cut.WaitForAssertion(() => Assert.Contains("volunteer panelists", cut.Markup), TestSite.Wait);

        // Takes the first button whose trimmed text is "Read bio"; First throws when the page has
        // none, which fails the test.
        cut.FindAll("button").First(x => x.TextContent.Trim() == "Read bio").Click();
        cut.WaitForAssertion(() => Assert.Contains("Alex leads the organization and its partnerships.", cut.Markup), TestSite.Wait);
    }

    [Fact]
    public async Task TheImpactNetworkGroupsThePartnersAndOpensOne()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/impact-network");
        cut.WaitForAssertion(() => Assert.Contains("BANNER CAMPAIGN PARTNER", cut.Markup), TestSite.Wait);
        Assert.Contains("MEDIA PARTNER", cut.Markup);

        // The click runs inside InvokeAsync so its handler executes on the renderer's dispatcher.
        await cut.InvokeAsync(() => cut.Find("img[alt='Wisconsin Family Alliance']").Click());
        cut.WaitForAssertion(() => Assert.Contains("Strengthening Wisconsin families since 1986.", cut.Markup), TestSite.Wait);
    }

    [Fact]
    public async Task AnInsightShowsItsTextAndOtherInsightsOnItsTags()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/insights/what-a-state-supreme-court-does");

        // Waiting for a related insight's title means both the article and its related list have
        // loaded before the body text is checked.
        cut.WaitForAssertion(() => Assert.Contains("Reading a ballot measure", cut.Markup), TestSite.Wait);
        Assert.Contains("State supreme courts have the last word on state law.", cut.Markup);
        // The related list leaves the article itself out.
        Assert.Single(cut.FindAll("h1, h2, h3, h4, h5, h6"), x => x.TextContent.Trim() == "What a state supreme court does");
    }

    [Fact]
    public async Task AnIssueArticleShowsWhereTheBibleAndThePartiesStand()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/issue/2");

        // Waiting for the scripture reference first means the article has loaded before the party
        // platform texts are checked without a wait.
        cut.WaitForAssertion(() => Assert.Contains("Acts 5:29", cut.Markup), TestSite.Wait);
        Assert.Contains("DEMOCRATIC PARTY PLATFORM", cut.Markup);
        Assert.Contains("The Republican platform pledges to defend religious freedom.", cut.Markup);
    }

    [Fact]
    public async Task AnIssueKeyNotInTheDataShowsTheFirstIssue()
    {
        await using var site = ContentSite.Visitor(factory);
        // Key 40 has no issue in the data, so the page falls back to the first issue, whose text
        // cites Psalm 139:13.
        var cut = site.Page("/issue/40");

        cut.WaitForAssertion(() => Assert.Contains("Psalm 139:13", cut.Markup), TestSite.Wait);
    }
}
