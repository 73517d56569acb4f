/*
 * Drives the contact-us page through bUnit on a TestSite over the shared SiteApiFactory, and
 * checks both what the visitor sees and what mail the factory received. Each test opens the page
 * with Open, fills every field through Fill, clicks Send and waits for the page's reply. Mail is
 * looked up by the test's own address from SiteApiFactory.NewEmail. A null from MailWith shows
 * that no mail carries that address.
 */
using Bunit;
using jaldeRia.Client.Components.AboutUs.ContactUs;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Tests.Forms;

public class ContactUsFormTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static IRenderedComponent<IComponent> Open(TestSite site)
    {
        var cut = site.Open<ContactUsPage>("/contact-us");
        // Button ends in Last with a predicate, which throws while no button reads "Send", so
        // WaitForAssertion keeps retrying until the form has rendered or TestSite.Wait runs out.
        cut.WaitForAssertion(() => cut.Button("Send"), TestSite.Wait);
        return cut;
    }

    /// <summary>
    /// Every field gets a fixed value except email and message, so each test can break one rule
    /// while the rest of the form stays valid.
    /// </summary>
    private static void Fill(IRenderedComponent<IComponent> cut, string email, string message)
    {
        cut.Choose("Reason", "Question About Website");
        cut.Enter("First name", "Gus");
        cut.Enter("Last name", "Hale");
        cut.Choose("State", "TX");
        cut.Enter("Email", email);
        cut.Enter("Subject", "Map");
        cut.Enter("Message", message);
    }

    [Fact]
    public async Task AFilledInMessageIsMailedToSupportAndThanked()
    {
        var email = SiteApiFactory.NewEmail("gus");
        await using var site = new TestSite(factory);
        var cut = Open(site);

        Fill(cut, email, "The district map does not load.");
        cut.Button("Send").Click();

        cut.WaitForAssertion(() => Assert.Contains("Thank you! Your message was sent.", cut.Markup), TestSite.Wait);
        var mail = await TestSite.MailWith(factory, email);
        // The mail subject joins the Subject field with the first and last name in parentheses:
        // "Map" becomes "Contact us: Map (…)".
        Assert.Contains("Subject: Contact us: Map (Gus Hale)", mail);
        Assert.Contains("<b>Reason:</b> Question About Website", mail);
        Assert.Contains("<b>State:</b> TX", mail);
    }

    [Fact]
    public async Task AMalformedEmailOrAMissingMessageIsToldAndNothingIsSent()
    {
        // Doubling the '@' makes the address malformed while keeping it unique, so MailWith can
        // still search for it.
        var email = SiteApiFactory.NewEmail("hal").Replace("@", "@@");
        await using var site = new TestSite(factory);
        var cut = Open(site);

        // The empty message brings the second error, "Please write a message", alongside the email
        // error.
        Fill(cut, email, "");
        cut.Button("Send").Click();

        cut.WaitForAssertion(() => Assert.Contains("That does not look like an email address", cut.Markup), TestSite.Wait);
        Assert.Contains("Please write a message", cut.Markup);
        Assert.Null(await TestSite.MailWith(factory, email, 1000));
    }

    [Fact]
    public async Task AFilledInHiddenFieldMarksABotWhichGetsTheGeneralErrorAndNothingIsSent()
    {
        var email = SiteApiFactory.NewEmail("ida");
        await using var site = new TestSite(factory);
        var cut = Open(site);

        Fill(cut, email, "Buy now");
        // Enter finds the hidden field by this label or placeholder; any text in it marks the
        // sender as a bot.
        cut.Enter("be1f891e6a0", "bot");
        cut.Button("Send").Click();

        // The bot gets the same general failure text a failed send would show.
        cut.WaitForAssertion(() => Assert.Contains("Your message could not be sent. Please try again later.", cut.Markup), TestSite.Wait);
        Assert.Null(await TestSite.MailWith(factory, email, 1000));
    }
}
