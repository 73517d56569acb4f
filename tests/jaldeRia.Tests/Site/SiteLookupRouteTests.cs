/*
 * Tests for the site's lookup routes, each called through a client Api service built over the
 * factory's Api, which sends its requests to the test server. Results are checked against the rows
 * of the seeded store that the factory reads. Every test in the class shares one SiteApiFactory,
 * and so one server and one store. A key that is not found comes back as an empty model: an empty
 * PartnerK, an IssueArticleK or StoreItemK of 0, or a null FormID, and not as an exception.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Services.CrmForm;
using jaldeRia.Shared.Services.Healthz;
using jaldeRia.Shared.Services.IssueArticle;
using jaldeRia.Shared.Services.Partner;
using jaldeRia.Shared.Services.StoreItem;
using jaldeRia.Shared.Services.Voter;
using jaldeRia.Stubs;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace jaldeRia.Tests.Site;

public class SiteLookupRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    [Fact]
    public async Task AVoterIsCreatedOnceAndItsVisitAndPagesAreKept()
    {
        var voters = new ApiVoterService(NullLogger<ApiVoterService>.Instance, factory.Api);

        // A voter made with no VoterK gets a new key, the partner and culture it was given, and a
        // visit whose key is used below.
        var created = await voters.CreateOrGetVoter(new VoterRequestModel { PartnerK = "wfa", CultureInfoK = "es-US", UserAgent = "test" });
        // Passing the existing VoterK returns that voter with the same visit, though the partner
        // key here is in upper case.
        var again = await voters.CreateOrGetVoter(new VoterRequestModel { VoterK = created.VoterK, PartnerK = "WFA" });
        await factory.Api.PostAsync<string>("api/visitPage", new VisitPageModel { VisitK = created.mrVisitK!.Value, WebPageK = (int)WebPage.Faq });
        // An upsert that carries only an unused email gives a voter other than the first.
        var fallback = await voters.UpsertVoter(new VoterRequestModel { Email = SiteApiFactory.NewEmail("v") });

        Assert.Equal(("wfa", "es-US"), (created.mrPartnerK, created.mrCulture));
        Assert.Equal((created.VoterK, created.mrVisitK), (again.VoterK, again.mrVisitK));
        Assert.Equal(created, await voters.GetVoter(created.VoterK));
        Assert.Contains(factory.Store.VisitPages, x => x.VisitK == created.mrVisitK && x.WebPageK == (int)WebPage.Faq);
        Assert.NotEqual(created.VoterK, fallback.VoterK);
    }

    [Fact]
    public async Task ActivePartnersLeaveOutTheSiteAndInactivePartners()
    {
        var partners = new ApiPartnerService(factory.Api);

        var active = await partners.GetActivePartners(new GetPartnersRequest());
        var wfa = await partners.GetPartner(new GetPartnerRequest { PartnerK = "wfa" });

        // Only these three keys come back, in this order.
        Assert.Equal(new[] { "GAPRAY", "TXV", "WFA" }, active.Select(x => x.PartnerK));
        Assert.Equal(("Wisconsin Family Alliance", "State Partner"), (wfa.Text, wfa.PartnerType.Text));
        // An unknown partner gives a model whose PartnerK is an empty string.
        Assert.Equal("", (await partners.GetPartner(new GetPartnerRequest { PartnerK = "nobody" })).PartnerK);
        // The server's own IPartnerService is resolved in a new scope and called directly, not
        // over HTTP.
        Assert.Equal(new List<int> { 10001, 10011 }, await factory.Get<IPartnerService>().GetEndorsedCanKs("WFA"));
    }

    [Fact]
    public async Task IssueArticlesAreListedOrFoundByKey()
    {
        var issues = new ApiIssueArticleService(factory.Api);

        var all = await issues.GetIssueArticlesAsync(new GetIssueArticleRequest());
        var healthcare = await issues.GetIssueArticleAsync(new GetIssueArticleRequest { IssueArticleK = 4 });

        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, all.Select(x => x.IssueArticleK));
        Assert.Equal("Salud", healthcare.SpanishLanguage!.TranslationTitleData.Value);
        Assert.Contains("market-based care", healthcare.EnglishLanguage!.TranslationRepublicanPartyPlatformData.Value);
        // Key 40 is not in the seed and gives an article with key 0.
        Assert.Equal(0, (await issues.GetIssueArticleAsync(new GetIssueArticleRequest { IssueArticleK = 40 })).IssueArticleK);
    }

    [Fact]
    public async Task StoreItemsAreListedInTheirOrderAndFoundByKey()
    {
        var store = new ApiStoreItemService(factory.Api);

        // The list comes back as 2, 1, 3, not in key order.
        Assert.Equal(new[] { 2, 1, 3 }, (await store.GetListAsync(new GetStoreItemRequest())).Select(x => x.StoreItemK));
        Assert.Equal("Voter guide bumper sticker", (await store.GetAsync(new GetStoreItemRequest { StoreItemK = 1 })).Text);
        Assert.Equal(0, (await store.GetAsync(new GetStoreItemRequest { StoreItemK = 9 })).StoreItemK);
    }

    [Fact]
    public async Task ACrmFormIsFoundByTitleYearAndEditionWithItsForward()
    {
        var crm = new ApiCrmFormService(factory.Api);

        var fall = await crm.QueryCrmFormAsync(new GetCrmFormRequest { FormType = CrmFormType.CrmDonationForm, Title = "Fall", Year = "2024" });
        // The title "spring" is given in lower case and still finds the form for edition 2.
        var spring2 = await crm.QueryCrmFormAsync(new GetCrmFormRequest { FormType = CrmFormType.CrmDonationForm, Title = "spring", Year = "2025", Edition = "2" });

        Assert.Equal("2025/spring/2", fall.ForwardToUrl);
        Assert.Equal(("VF-2025-SPRING-2", "W-2025-SPRING-2"), (spring2.FormID, spring2.WidgetID));
        // A year with no form gives a model whose FormID is null.
        Assert.Null((await crm.QueryCrmFormAsync(new GetCrmFormRequest { Title = "spring", Year = "1999" })).FormID);
    }

    [Fact]
    public async Task ACrmFormNotFoundIsAskedForAgainByTheClient()
    {
        // The client's CRM form service comes from a bunit TestSite, so this query goes through
        // the client's services over its own network handler.
        await using var site = new TestSite(factory);
        var crm = site.Services.GetRequiredService<IApiCrmFormService>();
        var winter = new GetCrmFormRequest { FormType = CrmFormType.CrmDonationForm, Title = "Winter", Year = "2026" };

        // The first query misses. The row is then added, and the same query made again finds it,
        // so the miss is not kept for the second call.
        Assert.Null((await crm.QueryCrmFormAsync(winter)).FormID);
        // Store.Sync guards the store's lists, which the server also reads on its request threads.
        lock (factory.Store.Sync)
        {
            factory.Store.CrmForms.Add(new CrmFormRow { FormType = CrmFormType.CrmDonationForm, Title = "Winter", Year = "2026", FormID = "VF-2026-WINTER" });
        }

        Assert.Equal("VF-2026-WINTER", (await crm.QueryCrmFormAsync(winter)).FormID);
    }

    [Fact]
    public async Task HealthReportsTheVersionAndTheStore()
    {
        // An empty argument is passed, and the report carries both the web status and the store
        // status.
        var health = await new ApiHealthzService(factory.Api).GetAsync("");

        Assert.Equal(IVG.Libs.Lib.ProgVersion, health.WebStatus.Version);
        Assert.Equal(DbHealth.OK, health.DbStatus.Health);
        // The store reports a name that starts with its seed file's name.
        Assert.StartsWith("seed.json", health.DbStatus.Name);
    }
}
