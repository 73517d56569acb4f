/*
 * Queries the FAQ and voter-insight services over the factory's API and checks paging, ordering,
 * tag and search filters, single lookups and the article image route. Both services are built from
 * factory.Api for each test class instance. The expected keys come from the factory's data.
 */
using jaldeRia.Shared.Services.FAQ;
using jaldeRia.Shared.Services.VoterInsights;

namespace jaldeRia.Tests.Site;

public class FaqAndInsightRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private readonly ApiFaqsService _faqs = new(factory.Api);
    private readonly ApiVoterInsightsService _insights = new(factory.Api);

    [Fact]
    public async Task FaqsArePagedInKeyOrderAndLeaveOutEntriesWithoutAnAnswer()
    {
        // A default request is page 1 in the default culture.
        var first = await _faqs.QueryFaqs(new GetFaqsRequest());
        var second = await _faqs.QueryFaqs(new GetFaqsRequest { Page = 2 });

        // 12 answered FAQs spread over 2 pages.
        Assert.Equal((12, 2), (first.TotalCount, first.NumPages));
        // Joined, the two pages read 1 to 12, so nothing is repeated or skipped and the key order
        // holds across the page break.
        Assert.Equal(Enumerable.Range(1, 12), first.Results.Concat(second.Results).Select(x => x.QAK));
    }

    [Fact]
    public async Task FaqTagAndSearchFiltersMatchTheRequestedCulture()
    {
        var tagged = await _faqs.QueryFaqs(new GetFaqsRequest { TagKs = new[] { 2 } });
        // Upper-case "VOTANTE" matches "votante", so the search ignores case.
        var spanish = await _faqs.QueryFaqs(new GetFaqsRequest { CultureInfoK = "es-US", Search = "VOTANTE" });
        // "our research" finds 6, 7 and 10, including matches on tag text as well as question
        // text.
        var byTagText = await _faqs.QueryFaqs(new GetFaqsRequest { Search = "our research" });

        Assert.Equal(new[] { 2, 3, 11 }, tagged.Results.Select(x => x.QAK));
        // "votante" is in the first question and in the Spanish name of the tag of 7 and 9.
        Assert.Equal(new[] { 1, 7, 9 }, spanish.Results.Select(x => x.QAK));
        // Question("es-US") returns the Spanish wording where one exists.
        Assert.Equal("¿Cómo encuentro mi guía del votante?", spanish.Results.First().Question("es-US"));
        Assert.Equal(new[] { 6, 7, 10 }, byTagText.Results.Select(x => x.QAK));
    }

    [Fact]
    public async Task OneFaqIsFoundByItsKeyAndOnlyFilterableTagsAreOffered()
    {
        // FAQ 4 has no Spanish text, so es-US falls back to the English question.
        Assert.Equal("Can I vote early?", (await _faqs.GetFaq(new GetFaqRequest { FaqId = "4" })).Question("es-US"));
        // A non-numeric id returns an empty FAQ with QAK 0 instead of throwing.
        Assert.Equal(0, (await _faqs.GetFaq(new GetFaqRequest { FaqId = "four" })).QAK);
        Assert.Equal(new[] { 1, 2, 3, 4, 9 }, (await _faqs.GetFilterableTags(new GetFaqTagsRequest())).Select(x => x.QuestionAnswerTagK));
    }

    [Fact]
    public async Task ArticlesArePagedNewestFirstWithoutInactiveOrTestArticles()
    {
        var first = await _insights.QueryArticles(new GetVoterInsightsRequest { CultureInfoK = "en-US" });
        var second = await _insights.QueryArticles(new GetVoterInsightsRequest { CultureInfoK = "en-US", Page = 2 });

        // 11 articles remain once inactive and test articles are dropped.
        Assert.Equal(11, first.TotalCount);
        // Newest-first order yields keys 1 to 11 here, so in this data a lower key is a newer
        // article.
        Assert.Equal(Enumerable.Range(1, 11), first.Results.Concat(second.Results).Select(x => x.ArticleK));
    }

    [Fact]
    public async Task ArticleTagAndFeaturedFiltersCombineAsEitherOr()
    {
        var courts = await _insights.QueryArticles(new GetVoterInsightsRequest { CultureInfoK = "en-US", ArticleTagKs = new[] { 2 } });
        // IncludeFeatured widens the result to tag 2 or featured: 2 and 7 plus 1 and 6.
        var courtsOrFeatured = await _insights.QueryArticles(new GetVoterInsightsRequest { CultureInfoK = "en-US", ArticleTagKs = new[] { 2 }, IncludeFeatured = true });
        // Only article 2 of that tag has Spanish content.
        var spanishCourts = await _insights.QueryArticles(new GetVoterInsightsRequest { CultureInfoK = "es-US", ArticleTagKs = new[] { 2 } });

        Assert.Equal(new[] { 2, 7 }, courts.Results.Select(x => x.ArticleK));
        Assert.Equal(new[] { 1, 2, 6, 7 }, courtsOrFeatured.Results.Select(x => x.ArticleK));
        Assert.Equal(new[] { 2 }, spanishCourts.Results.Select(x => x.ArticleK));
    }

    [Fact]
    public async Task AnArticleIsFoundByKeyOrSlugWithItsShareImage()
    {
        var bySlug = await _insights.GetArticle(new GetVoterInsightArticleRequest { ArticleId = "What-A-State-Supreme-Court-Does", CultureInfoK = "en-US" });
        var byKey = await _insights.GetArticle(new GetVoterInsightArticleRequest { ArticleId = "2", CultureInfoK = "en-US" });
        // An unknown slug returns an article with key 0 rather than null.
        var missing = await _insights.GetArticle(new GetVoterInsightArticleRequest { ArticleId = "no-such-article", CultureInfoK = "en-US" });
        using var http = factory.CreateClient();
        // The image is served under the lower-cased slug with a .jpg extension.
        var image = await http.GetAsync("api/article-image/what-a-state-supreme-court-does.jpg");
        var bytes = await image.Content.ReadAsByteArrayAsync();

        Assert.Equal((2, 2), (bySlug.ArticleK, byKey.ArticleK));
        Assert.Equal(new[] { "Courts", "Elections" }, bySlug.ArticleTagLinks.Select(x => x.ArticleTag.EnglishText));
        Assert.Equal(0, missing.ArticleK);
        Assert.Equal("image/jpeg", image.Content.Headers.ContentType!.MediaType);
        // The bytes begin with the JPEG start-of-image marker, so the body really is the image.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, bytes[..2]);
        // Key 12 is not among the listed articles, and its image route answers NotFound.
        Assert.Equal(System.Net.HttpStatusCode.NotFound, (await http.GetAsync("api/article-image/12.jpg")).StatusCode);
        Assert.Equal(new[] { 1, 2, 3, 4 }, (await _insights.GetArticleFilterableTags(new GetArticleTagsRequest())).Select(x => x.ArticleTagK));
    }
}
