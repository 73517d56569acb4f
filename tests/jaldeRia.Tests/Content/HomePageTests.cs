using Bunit;
using jaldeRia.Tests.Site;

namespace jaldeRia.Tests.Content;

public class HomePageTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    [Fact]
    public async Task TheHomePageDrawsItsBannersFromTheContentAndTheData()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/");

        // Each banner fetches its own texts and data, so they fill in one by one.
        foreach (var text in new[]
                 {
                     "Vote your values", "Choose your state", "candidates researched",
                     // The presidential banner has no rows: its contents class gives the text.
                     "Presidential Primaries and Caucuses",
                     "How early voting works", "Religious liberty", "Neighborhood outreach", "STATE PARTNER",
                 })
            cut.WaitForAssertion(() => Assert.Contains(text, cut.Markup), TestSite.Wait);
    }

    [Fact]
    public async Task TheMapDrawsEveryStateAndAClickedStateOpensItsDialog()
    {
        await using var site = ContentSite.Visitor(factory);
        var cut = site.Page("/");
        cut.WaitForAssertion(() => Assert.Contains("Choose your state", cut.Markup), TestSite.Wait);
        Assert.Equal(50, cut.FindAll("path.state").Count);

        cut.Find("path#AL").ParentElement!.Click();
        // Alabama has no coverage text of its own, so the dialog words its (federal) coverage.
        cut.WaitForAssertion(() => Assert.Contains("We cover federal races in Alabama.", cut.Markup), TestSite.Wait);
        cut.Find(".mud-dialog button[aria-label='Close dialog']").Click();

        cut.Find("path#WI").ParentElement!.Click();
        cut.WaitForAssertion(() => Assert.Contains("Register to vote", cut.Markup), TestSite.Wait);
        Assert.Contains("many local races in Wisconsin", cut.Markup);
    }
}
