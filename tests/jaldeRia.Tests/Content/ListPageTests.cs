/*
 * Opens the FAQ and insights list pages through the site's router against the fixture's server,
 * clicking tag buttons to filter and paging on. It also queries the FAQ service directly to check
 * per-culture results. Clicking the same tag button a second time switches its filter off, and the
 * tests rely on that toggle to return to the full list. ClickButton matches a button by its
 * trimmed text and clicks the first match.
 */
using Bunit;
using jaldeRia.Client.Components._Shared.Pagination;
using jaldeRia.Shared.Services.FAQ;
using jaldeRia.Tests.Site;

namespace jaldeRia.Tests.Content;

public class ListPageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static void ClickButton(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut, string text) =>
        cut.FindAll("button").First(x => x.TextContent.Trim() == text).Click();

    [Fact]
    public async Task TheFaqListFiltersByATagAndPages()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/faq");
        cut.WaitForAssertion(() => Assert.Contains("How do I find my voter guide?", cut.Markup), TestSite.Wait);

        ClickButton(cut, "Registration");
        cut.WaitForAssertion(() => Assert.DoesNotContain("How do I find my voter guide?", cut.Markup), TestSite.Wait);
        // With Registration picked, exactly these three headings remain, in this order.
        Assert.Equal(new[] { "How do I register to vote?", "What is the deadline to register?", "What if I moved recently?" },
            cut.FindAll("h6").Select(x => x.TextContent.Trim()));

        ClickButton(cut, "Registration");
        cut.WaitForAssertion(() => Assert.Contains("How do I find my voter guide?", cut.Markup), TestSite.Wait);
        // Once the filter is cleared the full list pages again, and its next page holds three
        // entries.
        ClickButton(cut, "Next");
        cut.WaitForAssertion(() => Assert.Contains("Who writes the answers on this page?", cut.Markup), TestSite.Wait);
        Assert.Equal(3, cut.FindAll("h6").Count);
    }

    [Fact]
    public async Task CandidateEvaluationsOpensTheFaqListOnItsTagAndKeepsIt()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/candidate-evaluations");

        var tagged = new[] { "How do you research the candidates?", "Do you endorse candidates?" };
        cut.WaitForAssertion(() => Assert.Equal(tagged, cut.FindAll("h6").Select(x => x.TextContent.Trim())), TestSite.Wait);
        // The page's later renders (the layout filling in) must not switch the tag off again.
        await Task.Delay(2000);
        Assert.Equal(tagged, cut.FindAll("h6").Select(x => x.TextContent.Trim()));
    }

    [Fact]
    public async Task AnUnfilteredFaqPageIsCachedForItsCultureAlone()
    {
        // The service is built over the factory's Api client, so the query reaches the server
        // without a page being rendered.
        var faqs = new ApiFaqsService(factory.Api);

        var english = await faqs.QueryFaqs(new GetFaqsRequest());
        var spanish = await faqs.QueryFaqs(new GetFaqsRequest { CultureInfoK = "es-US" });

        // FAQ 4 has no Spanish text, so the Spanish page leaves it out.
        Assert.Contains(4, english.Results.Select(x => x.QAK));
        // The Spanish results keep the ascending key order of the remaining entries. If both
        // cultures shared one cached page, the Spanish query would also return 4.
        Assert.Equal(new[] { 1, 2, 3, 5, 6, 7, 9, 11 }, spanish.Results.Select(x => x.QAK));
    }

    [Fact]
    public async Task TheInsightsListFiltersByATagAndPages()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/insights");
        cut.WaitForAssertion(() => Assert.Contains("How early voting works", cut.Markup), TestSite.Wait);

        // Courts keeps the two court articles and removes both the early-voting article and the
        // tax article.
        ClickButton(cut, "Courts");
        cut.WaitForAssertion(() => Assert.DoesNotContain("How early voting works", cut.Markup), TestSite.Wait);
        Assert.Contains("What a state supreme court does", cut.Markup);
        Assert.Contains("Judicial retention elections", cut.Markup);
        Assert.DoesNotContain("Taxes on your ballot", cut.Markup);

        ClickButton(cut, "Courts");
        cut.WaitForAssertion(() => Assert.Contains("How early voting works", cut.Markup), TestSite.Wait);
        // The pager's buttons show only at a known screen width, which a test has not got.
        var pager = cut.FindComponent<Pagination>().Instance;
        // Raising SelectedChanged with CurrentPage + 1 moves the list on as a click on the next
        // page would. The second page must show an article the first lacked and drop the first
        // page's lead article.
        await cut.InvokeAsync(() => pager.SelectedChanged.InvokeAsync(pager.CurrentPage + 1));
        cut.WaitForAssertion(() => Assert.Contains("Primary elections explained", cut.Markup), TestSite.Wait);
        Assert.DoesNotContain("How early voting works", cut.Markup);
    }

    [Fact]
    public async Task AnInsightsFilterThatFailsShowsTheErrorAndCanBeTriedAgain()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/insights");
        cut.WaitForAssertion(() => Assert.Contains("How early voting works", cut.Markup), TestSite.Wait);

        // From here on, the article list requests are dropped. The Courts click still clears the
        // old list, but a MudBlazor alert shows instead of results.
        site.Drops = request => request.RequestUri!.AbsolutePath == "/api/article";
        ClickButton(cut, "Courts");
        cut.WaitForAssertion(() => Assert.DoesNotContain("How early voting works", cut.Markup), TestSite.Wait);
        Assert.Contains("mud-alert", cut.Markup);

        // With requests let through again, the second Courts click switches the tag off and
        // reloads the unfiltered list, and the alert goes away.
        site.Drops = _ => false;
        ClickButton(cut, "Courts");
        cut.WaitForAssertion(() => Assert.Contains("How early voting works", cut.Markup), TestSite.Wait);
        Assert.DoesNotContain("mud-alert", cut.Markup);
    }
}
