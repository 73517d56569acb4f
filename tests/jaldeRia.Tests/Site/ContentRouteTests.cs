/*
 * Reads localized texts, the culture list and the content cache through the factory's services.
 * Get wraps IApiContentService.GetContents with a component key and culture. The reset test
 * changes a row in the factory Store under its Sync lock. It then shows that the cached text stays
 * until ApiMaintenanceService.Reset runs.
 */
using jaldeRia.Client.Components.AboutUs.ContactUs;
using jaldeRia.Client.Layout;
using jaldeRia.Shared.Services.Cache;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Services.Lookup;
using jaldeRia.Shared.Services.Maintenance;

namespace jaldeRia.Tests.Site;

public class ContentRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private readonly IApiContentService _content = factory.Get<IApiContentService>();

    private Task<T> Get<T>(string componentK, string? cultureInfoK) =>
        _content.GetContents<T>(new ContentRequest { ComponentK = componentK, CultureInfoK = cultureInfoK });

    [Fact]
    public async Task SpanishTextsFallBackToEnglishWhereTheRowIsMissingOrBlank()
    {
        // Title has a Spanish row; EmailFormatError and SeoTitle fall back to English.
        var es = await Get<ContactUsPageContents>(ContactUsPageContents.Id, "es-US");

        Assert.Equal("Contáctenos", es.Title);
        Assert.Equal("That does not look like an email address", es.EmailFormatError);
        Assert.Equal("Contact Us - tordeVik", es.SeoTitle);
    }

    [Fact]
    public async Task ACultureWithoutRowsReadsEnglishAndALabelWithoutRowsKeepsTheClassDefault()
    {
        // fr-FR has no rows at all, so every label reads English or keeps its class default.
        var layout = await Get<MainLayoutContent>(MainLayoutContent.Id, "fr-FR");

        Assert.Equal("Voter Insights", layout.VoterInsights);
        Assert.Equal("Copyright © 2019-2023 - tordeVik", layout.Copyright);
        // An unknown component yields an empty dictionary rather than null or an exception.
        Assert.Empty(await Get<Dictionary<string, string>>("NoSuchComponent", "en-US"));
    }

    [Fact]
    public async Task TheSiteIsReadInEnglishAndSpanish()
    {
        var cultures = await new ApiLookupService(factory.Api).GetCultureInfo("");

        // Exactly two cultures come back, in this order.
        Assert.Equal(new[] { ("en-US", "en"), ("es-US", "es") }, cultures.Select(x => (x.CultureInfoK, x.TwoLetterAbbreviation)));
    }

    [Fact]
    public async Task ResetClearsTheCachedTextsSoAChangedRowIsRead()
    {
        var api = factory.Get<IContentService>();
        var request = () => new ContentRequest { ComponentK = "PaginationContents", CultureInfoK = "es-US" };
        // The row's label "Next" is read back under the key "next".
        Assert.Equal("Siguiente", (await api.GetContents(request()))!["next"]);

        // The lock is taken so the change does not race the API reading the Store.
        lock (factory.Store.Sync)
        {
            factory.Store.VoterWebContents.Single(x => x.VoterWebContentK == "PaginationContents" && x.Label == "Next" && x.CultureInfoK == "es-US").Value = "Próxima";
        }

        // The edit is not seen yet because the earlier read is still cached.
        Assert.Equal("Siguiente", (await api.GetContents(request()))!["next"]);
        await new ApiMaintenanceService(factory.Api).Reset();
        Assert.Equal("Próxima", (await api.GetContents(request()))!["next"]);
    }
}
