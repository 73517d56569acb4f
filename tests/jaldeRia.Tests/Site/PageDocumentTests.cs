namespace jaldeRia.Tests.Site;

/// <summary>
/// The page document the server sends carries the head tags that the content-model maker of the
/// requested page makes, from the page's texts and from the route's data.
/// </summary>
public class PageDocumentTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    [Fact]
    public async Task EachPageGetsTheTitleDescriptionAndSharingTagsOfItsMaker()
    {
        using var http = factory.CreateClient();

        var home = await http.GetStringAsync("/");
        var candidate = await http.GetStringAsync("/candidate/10011/race/1011/election/101");
        var article = await http.GetStringAsync("/insights/how-early-voting-works");

        Assert.Contains("<title>tordeVik - Voter Guides</title>", home);
        Assert.Contains("<meta property=\"og:description\" content=\"Get sample ballots, voting information, candidate evaluations and more.\" />", home);
        Assert.Contains("<title>iVG - Thomas Brandt tordeVik Profile</title>", candidate);
        Assert.Contains("<meta name=\"description\" content=\"Candidate for Governor | Wisconsin 2026 General Election | November 3, 2026\" />", candidate);
        Assert.Contains("<meta name=\"twitter:title\" content=\"Thomas Brandt&#x27;s tordeVik Profile\" />", candidate);
        Assert.Contains("<title>How early voting works</title>", article);
        Assert.Contains("<meta property=\"og:description\" content=\"Early voting explained in three minutes.\" />", article);
    }
}
