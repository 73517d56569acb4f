/*
 * Starts the whole client through its Routes component at a postcard address, so the router and
 * layout choose which popup opens, then drives the popup's signup form. Results are read from the
 * factory's in-memory Store: the subscriber row and the postcard-mailing row. MailWith is also
 * checked to confirm that no mail went out. One test first subscribes an address directly through
 * ApiSubscriberService, so that its later claim meets a known subscriber rather than creating one.
 */
using Bunit;
using jaldeRia.Client;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.SubscriberForm;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging.Abstractions;

namespace jaldeRia.Tests.Forms;

public class PostcardMailingTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    /// <summary>The site as the browser starts it at the address (its router and layout), which
    /// opens the postcard popup.</summary>
    private static IRenderedComponent<IComponent> OpenPopup(TestSite site, string uri, string button)
    {
        // Navigation comes before rendering so the router reads this address on its first render.
        site.Navigation.NavigateTo(uri);
        var cut = site.Render(builder =>
        {
            builder.OpenComponent<Routes>(0);
            builder.CloseComponent();
        });
        // The popup opens after the layout loads, so the test waits until its button exists.
        cut.WaitForAssertion(() => cut.Button(button), TestSite.Wait);
        return cut;
    }

    private static void Fill(IRenderedComponent<IComponent> cut, string first, string email)
    {
        cut.Enter("First name", first);
        cut.Enter("Last name", "Moore");
        cut.Enter("Email address", email);
    }

    [Fact]
    public async Task AClaimFromAPostcardSignsUpAtTheCardsAddressAndRecordsTheMailing()
    {
        var email = SiteApiFactory.NewEmail("max");
        await using var site = new TestSite(factory);
        // The card's route supplies the mailing address, which shows up as PostCardMailingAddressK
        // 3 and PostCardCreativeK 2 in the stored mailing row.
        var cut = OpenPopup(site, "/Constitution/3", "Claim my copy");

        Fill(cut, "Max", email);
        cut.Button("Claim my copy").Click();

        // The dialog closing is the sign that the claim was accepted; a refused claim leaves it
        // open.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".mud-dialog")), TestSite.Wait);
        var stored = factory.Store.Subscribers.Single(x => x.EmailAddress == email);
        // Fill enters no address or state, so the stored street and "TX" come from the card.
        Assert.Equal(("500 CONGRESS AVE", "TX", 1), (stored.Address, stored.StateK, stored.CrmSyncStatusK));
        // Eventually retries until a matching mailing row appears for this subscriber, marked as
        // new.
        await TestSite.Eventually(() => factory.Store.SubscriberPostcardMailings.Any(x => x is { PostCardCreativeK: 2, PostCardMailingAddressK: 3, IsNewSubscriber: true } && x.EmailListSubscriberK == stored.EmailListSubscriberK));
        // A postcard claim sends no mail to the address.
        Assert.Null(await TestSite.MailWith(factory, email, 500));
    }

    [Fact]
    public async Task AKnownSubscribersClaimWithoutACardIsRecordedForThem()
    {
        var email = SiteApiFactory.NewEmail("nia");
        // Subscribing through the services with the Default signup form makes the address an
        // existing subscriber before the site opens.
        var forms = new ApiSignupFormService(factory.Api);
        var known = (await new ApiSubscriberService(NullLogger<ApiSubscriberService>.Instance, factory.Api).Subscribe(new PostSubscribeData
        {
            BaseUrl = "http://localhost/", Reference = "r", PartnerK = "iVG", VisitK = 1, SignupForm = await forms.GetSignupForm("Default"),
            SubscribeFormData = new() { SignUpFormK = "Default", FirstName = "Nia", LastName = "Moore", EmailAddress = email, VotingAddress = "" },
        })).Subscriber;
        await using var site = new TestSite(factory);
        var cut = OpenPopup(site, "/Engagement", "Remind me");

        Fill(cut, "Nia", email);
        // Without a card the state is asked for: a claim without it is not taken.
        await cut.Button("Remind me").ClickAsync(new());
        Assert.Single(cut.FindAll(".mud-dialog"));
        cut.Choose("State where you vote", "WI");
        cut.Button("Remind me").Click();

        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".mud-dialog")), TestSite.Wait);
        // Without a card the mailing row gets address key 0, and IsNewSubscriber is false because
        // the subscriber already existed.
        await TestSite.Eventually(() => factory.Store.SubscriberPostcardMailings.Any(x => x is { PostCardMailingAddressK: 0, IsNewSubscriber: false } && x.EmailListSubscriberK == known.EmailListSubscriberK));
        // The claim reuses the known subscriber instead of adding a second row.
        Assert.Single(factory.Store.Subscribers, x => x.EmailAddress == email);
    }

    [Fact]
    public async Task AMalformedEmailKeepsThePopupOpenWithItsMessage()
    {
        var email = SiteApiFactory.NewEmail("ole").Replace("@", "@@");
        await using var site = new TestSite(factory);
        var cut = OpenPopup(site, "/postcard", "Remind me");

        Fill(cut, "Ole", email);
        cut.Button("Remind me").Click();

        // The error is looked for inside the dialog, which proves the popup stayed open.
        cut.WaitForAssertion(() => Assert.Contains("That does not look like an email address.", cut.Find(".mud-dialog").TextContent), TestSite.Wait);
        Assert.DoesNotContain(factory.Store.Subscribers, x => x.EmailAddress == email);
    }
}
