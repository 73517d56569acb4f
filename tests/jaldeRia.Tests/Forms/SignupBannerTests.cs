/*
 * Drives the sign-up banner as a visitor would: typing names, picking the first address
 * suggestion, entering an email and submitting. It then reads what the server stored and the mail
 * it sent. Mailed links are opened on the home page, where the s and u query keys confirm a
 * sign-up or apply changed details. Each test uses an address from NewEmail because subscribers
 * are looked up with Single by email in the shared class fixture. MailedLink waits for the first
 * mail to that address whose text holds a matching link.
 */
using System.Net;
using System.Text.RegularExpressions;
using Bunit;
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Client.Components._Shared.SignupBanner;
using jaldeRia.Client.Components.Home;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Tests.Forms;

public class SignupBannerTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    /// <summary>
    /// Location and Reference are passed to the banner as parameters. By default this is the body
    /// banner on /signup; the act-page test passes its own location and address.
    /// </summary>
    private static IRenderedComponent<IComponent> OpenBanner(TestSite site, SignupFormLocation location = SignupFormLocation.Body, string uri = "/signup") =>
        site.Open<SignupBanner>(uri, ("BannerLocation", location), ("Reference", "Forms"));

    /// <summary>Types into the banner's fields as a visitor does (names left out when null); the
    /// address is typed and its first suggestion picked.</summary>
    private static void Fill(IRenderedComponent<IComponent> cut, string? first, string? last, string address, string email)
    {
        // Waiting for the First Name field lets the banner finish drawing before anything is
        // typed.
        cut.WaitForAssertion(() => cut.Find("input[placeholder='First Name']"), TestSite.Wait);
        if (first != null)
        {
            cut.Find("input[placeholder='First Name']").Change(first);
            cut.Find("input[placeholder='Last Name']").Change(last);
        }

        // The address box is focused and given input events rather than a change, so its
        // suggestions open. The first item in the open popover is then clicked to set the address.
        cut.Find("input[placeholder='Home address (not a P.O. box)']").Focus();
        cut.Find("input[placeholder='Home address (not a P.O. box)']").Input(address);
        cut.WaitForAssertion(() => cut.Find(".mud-popover-open .mud-list-item"), TestSite.Wait);
        cut.Find(".mud-popover-open .mud-list-item").Click();
        cut.Find("input[placeholder='Email address']").Change(email);
    }

    private static string Submit(IRenderedComponent<IComponent> cut, string expected)
    {
        cut.Button("Keep me informed").Click();
        // The container's whole text is returned so a caller can check more than the phrase it
        // waited for, as the welcome-back test does.
        cut.WaitForAssertion(() => Assert.Contains(expected, cut.Find("#signup_banner_container").TextContent), TestSite.Wait);
        return cut.Find("#signup_banner_container").TextContent;
    }

    /// <summary>The link with the query key from the first mail to the address that holds it whole.</summary>
    private async Task<string> MailedLink(string email, string query)
    {
        // The pattern captures an href whose query holds the key; for key s it matches an address
        // containing ?s=. HtmlDecode turns entities such as &amp; in the attribute value back into
        // plain characters.
        var link = new Regex("href=\"([^\"]*\\?" + query + "=[^\"]*)\"");
        return WebUtility.HtmlDecode(link.Match(await factory.WaitForMail(email, link)).Groups[1].Value);
    }

    /// <summary>Opens the home page at the mailed link's address.</summary>
    private static IRenderedComponent<IComponent> OpenLink(TestSite site, string link) =>
        site.Open<HomePage>(new Uri(link).PathAndQuery);

    [Fact]
    public async Task ABannerSignupStoresTheSubscriberAndMailsTheConfirmLink()
    {
        var email = SiteApiFactory.NewEmail("ann");
        await using var site = new TestSite(factory);
        var cut = OpenBanner(site);

        Fill(cut, "Ann", "Lee", "120 State St", email);
        Submit(cut, "Thank you, Ann!");

        var stored = factory.Store.Subscribers.Single(x => x.EmailAddress == email);
        // Before confirmation, the stored row holds the picked suggestion's address in upper case
        // with its city and ZIP, the Default form and a CRM sync status of 0.
        Assert.Equal(("Lee", "120 STATE ST, MADISON, WI 53703", "Default", 0), (stored.LastName, stored.FullAddress, stored.SignupFormK, stored.CrmSyncStatusK));
        Assert.StartsWith("http://localhost/?s=", await MailedLink(email, "s"));
    }

    [Fact]
    public async Task TheMailedLinkOpensTheHomePageWhichConfirmsTheSubscription()
    {
        var email = SiteApiFactory.NewEmail("bea");
        await using var site = new TestSite(factory);
        var banner = OpenBanner(site);
        Fill(banner, "Bea", "Lund", "2100 Monroe St", email);
        Submit(banner, "Thank you, Bea!");

        var home = OpenLink(site, await MailedLink(email, "s"));

        home.WaitForAssertion(() => Assert.Contains("Welcome, Bea!", home.Find(".mud-dialog").TextContent), TestSite.Wait);
        // The status is polled until it reaches 1, not read once, because the confirmation may
        // reach the store after the dialog shows.
        await TestSite.Eventually(() => factory.Store.Subscribers.Single(x => x.EmailAddress == email).CrmSyncStatusK == 1);
    }

    [Fact]
    public async Task ChangedDetailsWaitForTheMailedUpdateLinkAndUnchangedOnesAreWelcomedBack()
    {
        var email = SiteApiFactory.NewEmail("cal");
        await using var site = new TestSite(factory);
        var first = OpenBanner(site);
        Fill(first, "Cal", "Moss", "120 State St", email);
        Submit(first, "Thank you, Cal!");

        // A second sign-up uses the same email with a new first name and address. The banner asks
        // for confirmation, and the stored row changes only once the u link is opened.
        var changed = OpenBanner(site);
        Fill(changed, "Calvin", "Moss", "2100 Monroe St", email);
        Submit(changed, "Click the link in it to confirm the changes");
        var home = OpenLink(site, await MailedLink(email, "u"));
        home.WaitForAssertion(() => Assert.Contains("Thank you, Calvin. Your details are updated.", home.Find(".mud-dialog").TextContent), TestSite.Wait);
        // The new ZIP comes from the second address's suggestion.
        await TestSite.Eventually(() => factory.Store.Subscribers.Single(x => x.EmailAddress == email) is { FirstName: "Calvin", Zip: "53711" });

        // Submitting exactly the stored details a third time greets the visitor back instead of
        // asking for confirmation.
        var again = OpenBanner(site);
        Fill(again, "Calvin", "Moss", "2100 Monroe St", email);
        Assert.Contains("Welcome back, Calvin.", Submit(again, "Welcome back"));
    }

    [Fact]
    public async Task AnActPageBannerSignsUpWithItsOwnFormWhoseLinkLeadsToItsKit()
    {
        var email = SiteApiFactory.NewEmail("dot");
        await using var site = new TestSite(factory);
        // The church outreach location signs up under its own form, Church, and its thank-you text
        // points to the kit.
        var cut = OpenBanner(site, SignupFormLocation.ChurchOutreach, "/act/church-outreach");
        Fill(cut, "Dot", "Nash", "120 State St", email);
        Submit(cut, "to get the church outreach kit");

        OpenLink(site, await MailedLink(email, "s"));

        Assert.Equal("Church", factory.Store.Subscribers.Single(x => x.EmailAddress == email).SignupFormK);
        Assert.Contains("Subject: Your church outreach kit", await factory.WaitForMail(email));
        // After the s link is opened, the kit mail is sent and the page moves on to the act page
        // with kit=1. The address is polled because the move is not immediate.
        await TestSite.Eventually(() => site.Navigation.Uri == "http://localhost/act/church-outreach?kit=1");
    }

    [Fact]
    public async Task WhatTheVisitorTypedSurvivesARedrawOfTheAppState()
    {
        var email = SiteApiFactory.NewEmail("eli");
        await using var site = new TestSite(factory);
        var cut = OpenBanner(site);
        cut.WaitForAssertion(() => cut.Find("input[placeholder='First Name']"), TestSite.Wait);
        cut.Find("input[placeholder='First Name']").Change("Eli");
        cut.Find("input[placeholder='Last Name']").Change("Ortega");

        // Another form on the page (the footer's address box) being touched redraws the app state.
        var appState = cut.FindComponent<AppStateProvider>().Instance;
        await cut.InvokeAsync(() => appState.SetIsEditingVoterGuideForm(true));
        // The names are not typed again, so they must have survived the redraw for the thank-you
        // to carry the first name.
        Fill(cut, null, null, "120 State St", email);

        Submit(cut, "Thank you, Eli!");
    }

    [Fact]
    public async Task AMistypedEmailIsToldAndNothingIsStored()
    {
        var email = "fay@gmial.com";
        await using var site = new TestSite(factory);
        var succeeded = 0;
        // OnSubmitSuccess counts successful submits, so the test can show the refused address
        // never reached that callback.
        var cut = site.Open<SignupBanner>("/signup", ("BannerLocation", SignupFormLocation.Body), ("Reference", "Forms"),
            ("OnSubmitSuccess", (Func<Task>)(() => Task.FromResult(++succeeded))));
        // An address with two @ signs is flagged by the field's own check before any submit.
        Fill(cut, "Fay", "Park", "120 State St", "fay@@example");
        cut.WaitForAssertion(() => Assert.Contains("That does not look like an email address.", cut.Markup), TestSite.Wait);

        cut.Find("input[placeholder='Email address']").Change(email);
        // A well-formed address that cannot receive mail is refused with a suggested correction.
        // The button stays, and no subscriber is stored.
        await cut.Button("Keep me informed").ClickAsync(new());

        cut.WaitForAssertion(() => Assert.Contains("The address fay@gmial.com cannot receive mail. Did you mean fay@gmail.com?", cut.Markup), TestSite.Wait);
        Assert.Contains("Keep me informed", cut.Markup);
        Assert.DoesNotContain(factory.Store.Subscribers, x => x.EmailAddress == email);
        Assert.Equal(0, succeeded);
    }

    [Fact]
    public async Task AMailedLinkWhoseLookupFailsConfirmsWhenThePageIsNextDrawn()
    {
        var email = SiteApiFactory.NewEmail("gus");
        await using var site = Content.ContentSite.Visitor(factory);
        var banner = OpenBanner(site);
        Fill(banner, "Gus", "Hale", "120 State St", email);
        Submit(banner, "Thank you, Gus!");
        var link = await MailedLink(email, "s");

        var dropped = 0;
        // Only the subscriber request whose body holds this link's token (the text after ?s=) is
        // dropped, and the last clause counts each drop. The clause is always true once reached,
        // so it never changes which requests are dropped.
        site.Drops = request => request.RequestUri!.AbsolutePath == "/api/subscriber"
                                && request.Content!.ReadAsStringAsync().Result.Contains(link.Split("?s=")[1]) && ++dropped > 0;
        var home = OpenLink(site, link);
        await TestSite.Eventually(() => dropped > 0);
        // The pause gives the failed lookup time to finish, and no dialog may come from it.
        await Task.Delay(500);
        Assert.Empty(home.FindAll(".mud-dialog"));

        site.Drops = _ => false;
        // Redrawing the app state makes the home page try the lookup again. It now gets through
        // and shows the welcome dialog.
        var appState = home.FindComponent<AppStateProvider>().Instance;
        await home.InvokeAsync(() => appState.SetIsEditingVoterGuideForm(true));
        home.WaitForAssertion(() => Assert.Contains("Welcome, Gus!", home.Find(".mud-dialog").TextContent), TestSite.Wait);
    }
}
