/*
 * Tests for the subscription flow, driven through the client subscriber and signup-form services
 * against the shared test server. Subscribing stores a row and mails a link whose query carries
 * the subscriber's encrypted key. Following that key and confirming marks the subscriber for CRM
 * sync, and changed details wait in a pending update until a second mailed link confirms them. The
 * server sends its mail in the background and makes some store changes after it answers, so the
 * tests read mail files with WaitForMail and poll the store with Eventually. Other cases cover
 * unknown keys, a marketing-event signup that skips the mail, and a mail folder that cannot be
 * written.
 */
using System.Net;
using System.Text.RegularExpressions;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Services.SubscriberForm;
using Microsoft.Extensions.Logging.Abstractions;

namespace jaldeRia.Tests.Site;

public class SubscriberRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private const string BaseUrl = "http://localhost/";
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets its own two service
    /// objects over the shared server.
    /// </summary>
    private readonly ApiSubscriberService _subscribers = new(NullLogger<ApiSubscriberService>.Instance, factory.Api);
    private readonly ApiSignupFormService _forms = new(factory.Api);

    /// <summary>
    /// Each call asks the server to normalize the address, so the form data carries both the typed
    /// address and its normalized form.
    /// </summary>
    private async Task<SubscribeFormDataModel> FormData(string email, string firstName, string address) => new()
    {
        SignUpFormK = "Default",
        FirstName = firstName,
        LastName = "Nguyen",
        EmailAddress = email,
        VotingAddress = address,
        NormalizedAddress = await _forms.GetNormalizedAddress(address),
    };

    /// <summary>
    /// Takes the first href whose URL has the given query name and HTML-decodes it, because the
    /// mail body encodes characters such as &amp; in attributes. For "s", the result is a URL like
    /// BaseUrl + "?s=" followed by the key. With no match, the result is an empty string.
    /// </summary>
    private static string Link(string mail, string query) =>
        WebUtility.HtmlDecode(Regex.Match(mail, "href=\"([^\"]*\\?" + query + "=[^\"]*)\"").Groups[1].Value);

    /// <summary>
    /// Subscribes through the Default form for partner WFA and visit 7, checks the thank-you text,
    /// and returns the stored row found by the returned key, the first mail to the address, and the
    /// form.
    /// </summary>
    private async Task<(EmailListSubscriberModel Stored, string Mail, SignupFormModel Form)> Subscribe(string email, string firstName)
    {
        var form = await _forms.GetSignupForm("Default");
        var response = await _subscribers.Subscribe(new PostSubscribeData
        {
            BaseUrl = BaseUrl, Reference = "Signup Page", PartnerK = "WFA", VisitK = 7, SignupForm = form,
            SubscribeFormData = await FormData(email, firstName, "120 State St, Madison, WI 53703"),
        });
        Assert.Contains($"Thank you, {firstName}!", response.ResponseMessage);
        var stored = factory.Store.Subscribers.Single(x => x.EmailListSubscriberK == response.Subscriber.EmailListSubscriberK);
        return (stored, await factory.WaitForMail(email), form);
    }

    [Fact]
    public async Task SubscribingStoresTheSubscriberAndMailsAConfirmLinkThatConfirmsIt()
    {
        var email = SiteApiFactory.NewEmail("sam");
        // Looking up an email that has not subscribed returns key 0.
        Assert.Equal(0, (await _subscribers.GetOrCreateSubscriber(new GetSubscriberRequest { EmailAddress = email })).EmailListSubscriberK);

        var (stored, mail, _) = await Subscribe(email, "Sam");
        var link = Link(mail, "s");
        // The text after "?s=" is the encrypted subscriber key, and it leads back to the stored
        // row.
        var found = await _subscribers.GetOrCreateSubscriber(new GetSubscriberRequest { EncryptedSubscriberK = link.Split("?s=")[1] });
        var confirmed = await _subscribers.SubscribeConfirm(new PostSubscribeConfirmData { EmailListSubscriberK = found.EmailListSubscriberK, BaseUrl = BaseUrl });

        // The address is stored in its normalized upper-case form, and the sync status is still 0
        // until the subscriber confirms.
        Assert.Equal(("120 STATE ST", "WI", 0), (stored.Address, stored.StateK, stored.CrmSyncStatusK));
        // 53703 lies in state senate district 26 and assembly district 76.
        Assert.Equal(("26", "76"), (stored.StateSenateDistrict, stored.StateHouseDistrict));
        Assert.Contains("Subject: Please confirm your tordeVik subscription", mail);
        Assert.StartsWith(BaseUrl + "?s=", link);
        Assert.Equal(stored.EmailListSubscriberK, found.EmailListSubscriberK);
        Assert.Contains("Welcome, Sam!", confirmed.ConfirmPopupMessage);
        // Confirming moves the sync status to 1, but the store may change after the response, so
        // the check polls.
        await Eventually(() => factory.Store.Subscribers.Single(x => x.EmailAddress == email).CrmSyncStatusK == 1);
        Assert.Contains(factory.Store.VisitContacts, x => x.Email == email && x is { VisitK: 7, ContactType: "SignUp", PartnerK: "WFA" });
    }

    [Fact]
    public async Task ChangedDetailsWaitForTheSubscriberToConfirmThemByMail()
    {
        var email = SiteApiFactory.NewEmail("lee");
        var (stored, _, form) = await Subscribe(email, "Lee");
        var changed = await FormData(email, "Leona", "2100 Monroe St, Madison, WI 53711");
        var update = new PostSubscriberUpdateData
        {
            BaseUrl = BaseUrl, Reference = "r", PartnerK = "WFA", VisitK = 7, SignupForm = form,
            SubscribeFormData = changed, EmailListSubscriberK = stored.EmailListSubscriberK,
        };

        // The same name with the address already in its normalized form counts as no change. A new
        // first name and address count as a change.
        Assert.False(await _subscribers.IsUpdateInformation(stored.EmailListSubscriberK, await FormData(email, "Lee", "120 STATE ST, MADISON, WI 53703")));
        Assert.True(await _subscribers.IsUpdateInformation(stored.EmailListSubscriberK, changed));
        await _subscribers.SubscriberPendingUpdate(update);
        // The second file by name for this address holds the update mail, sent after the confirm
        // mail from Subscribe.
        var link = Link(await factory.WaitForMail(email, 2), "u");
        var pending = await _subscribers.GetSubscriberUpdatePending(new GetSubscriberUpdateRequest { EncryptedSubscriberUpdateK = link.Split("?u=")[1] });
        // The stored name stays unchanged until the update is confirmed.
        Assert.Equal("Lee", factory.Store.Subscribers.Single(x => x.EmailAddress == email).FirstName);

        var confirmed = await _subscribers.SubscriberUpdateConfirm(new PostSubscriberUpdateConfirmData { SubscriberUpdatePending = pending, BaseUrl = BaseUrl });

        Assert.Contains("Thank you, Leona.", confirmed.ConfirmPopupMessage);
        await Eventually(() => factory.Store.Subscribers.Single(x => x.EmailAddress == email) is { FirstName: "Leona", Zip: "53711" });
        // Sending the same update data to SubscriberOld answers with the already-updated first
        // name.
        Assert.Contains("Welcome back, Leona.", (await _subscribers.SubscriberOld(update)).ResponseMessage);
    }

    [Fact]
    public async Task UnknownSubscribersAndKeysAreRefused()
    {
        // ThrowsAnyAsync accepts an exception of any type, so these checks show only that each
        // call fails.
        await Assert.ThrowsAnyAsync<Exception>(() => _subscribers.SubscribeConfirm(new PostSubscribeConfirmData { EmailListSubscriberK = 99999, BaseUrl = BaseUrl }));
        await Assert.ThrowsAnyAsync<Exception>(() => _subscribers.IsUpdateInformation(99999, new SubscribeFormDataModel()));
        await Assert.ThrowsAnyAsync<Exception>(() => _subscribers.GetSubscriberUpdatePending(new GetSubscriberUpdateRequest { EncryptedSubscriberUpdateK = "not-a-key" }));
    }

    [Fact]
    public async Task AMarketingEventSignsUpWithoutAConfirmMailAndQueuesTheSubscriber()
    {
        var email = SiteApiFactory.NewEmail("eve");
        var marketingEvent = await _forms.GetMarketingEvent("statefair2025");
        var form = await _forms.GetSignupFormByEvent("StateFair2025");

        var response = await _subscribers.Subscribe(new PostSubscribeData
        {
            BaseUrl = BaseUrl, Reference = "Fair", PartnerK = "WFA", VisitK = 8, SignupForm = form, MarketingEvent = marketingEvent,
            SubscribeFormData = await FormData(email, "Eve", "120 State St, Madison, WI 53703"),
        });

        Assert.Equal("Thanks for visiting us at the Wisconsin State Fair, Eve! You are signed up.", response.ResponseMessage);
        // Unlike the confirm flow, the response already carries sync status 1.
        Assert.Equal(1, response.Subscriber.CrmSyncStatusK);
        await Eventually(() => factory.Store.SubscriberMarketingEvents.Any(x => x.EmailListSubscriberK == response.Subscriber.EmailListSubscriberK && x.MarketingEventK == "StateFair2025"));
        // No mail file names this address. The folder may not exist at all when no mail has been
        // written.
        Assert.False(Directory.Exists(factory.MailFolder) && Directory.GetFiles(factory.MailFolder, "*" + email + "*").Any());
    }

    [Fact]
    public async Task ASignupWhoseMailCannotBeWrittenLeavesTheSiteRunning()
    {
        // A server of its own, so that its mail folder can be blocked without touching the shared
        // one. The signup form and normalized address below still come from the shared server.
        await using var site = new SiteApiFactory();
        // The mail folder's place is taken by a file, so the confirm mail cannot be written.
        File.WriteAllText(site.MailFolder, "");
        var subscribers = new ApiSubscriberService(NullLogger<ApiSubscriberService>.Instance, site.Api);
        var email = SiteApiFactory.NewEmail("ivy");

        var response = await subscribers.Subscribe(new PostSubscribeData
        {
            BaseUrl = BaseUrl, Reference = "Signup Page", PartnerK = "WFA", VisitK = 7, SignupForm = await _forms.GetSignupForm("Default"),
            SubscribeFormData = await FormData(email, "Ivy", "120 State St, Madison, WI 53703"),
        });
        // Gives the background mail send time to fail before the next request checks that the
        // server still answers.
        await Task.Delay(1000);

        Assert.Equal(response.Subscriber.EmailListSubscriberK, (await subscribers.GetOrCreateSubscriber(new GetSubscriberRequest { EmailAddress = email })).EmailListSubscriberK);
        // The factory's Dispose deletes the mail folder only when it is a directory, so the
        // blocking file is deleted here.
        File.Delete(site.MailFolder);
    }

    /// <summary>
    /// Polls up to 100 times, 50 ms apart, about five seconds in all. It then asserts once more, so
    /// a condition that turns true on the last wait still passes.
    /// </summary>
    private static async Task Eventually(Func<bool> condition)
    {
        for (var i = 0; i < 100 && !condition(); i++)
        {
            await Task.Delay(50);
        }

        Assert.True(condition());
    }
}
