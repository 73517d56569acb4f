/*
 * Fills the pray-for-leaders signup form and checks the stored PFL subscriber row, the validation
 * messages and the unsubscribe page. Fill opens the page and waits for the how-found choices to
 * load. It then enters fixed names and a fixed note together with the given address, email and
 * how-found text. The select is given the HowFoundModel item whose Text matches, not a plain
 * string.
 */
using Bunit;
using IVG.Data.Models.PFL;
using jaldeRia.Client.Components.Act.PrayForLeaders;
using jaldeRia.Tests.Site;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Tests.Forms;

public class PrayForLeadersFormTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    private static IRenderedComponent<IComponent> Fill(TestSite site, string address, string email, string howFound)
    {
        var cut = site.Open<PrayForLeadersPage>("/pray-for-leaders");
        // The how-found items come from loaded data, so choosing before they render would make the
        // First in the next steps throw.
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindComponents<MudSelectItem<HowFoundModel>>()), TestSite.Wait);
        cut.Enter("First name", "Jo");
        cut.Enter("Last name", "Kerr");
        cut.Enter("Home address", address);
        cut.Enter("Email address", email);
        // The value comes from the rendered items, so Choose passes the same model instance the
        // select holds; First throws if no item has that text.
        cut.Choose("How did you hear about us?", cut.FindComponents<MudSelectItem<HowFoundModel>>().Select(x => x.Instance.Value).First(x => x.Text == howFound));
        cut.Enter("Anything else you would like us to know", "For our county board");
        return cut;
    }

    [Fact]
    public async Task ASignupWithAHowFoundChoiceIsStoredWithTheNormalizedAddress()
    {
        var email = SiteApiFactory.NewEmail("jo");
        await using var site = new TestSite(factory);
        var cut = Fill(site, "2100 Monroe St, Madison, WI 53711", email, "A partner organization");

        cut.Button("Sign me up").Click();

        cut.WaitForAssertion(() => Assert.Contains("Thank you! Your first prayer email is on its way.", cut.Find(".mud-alert").TextContent), TestSite.Wait);
        var stored = factory.Store.PflSubscribers.Single(x => x.EmailAddress == email);
        // The address is stored upper-cased, "2100 Monroe St, …" becoming "2100 MONROE ST, …", and
        // "A partner organization" is stored as HowFoundK 5.
        Assert.Equal(("Jo", "2100 MONROE ST, MADISON, WI 53711", (byte)5, "For our county board"),
            (stored.FirstName, stored.Address, stored.HowFoundK, stored.AdditionalInformation));
    }

    [Fact]
    public async Task AnUnknownAddressAndAMalformedEmailAreToldAndNothingIsStored()
    {
        var email = SiteApiFactory.NewEmail("kit").Replace("@", "@@");
        await using var site = new TestSite(factory);
        var cut = Fill(site, "1 Nowhere Lane", email, "Other");

        cut.Button("Sign me up").Click();

        // An address the site cannot match brings the voter-registration message.
        cut.WaitForAssertion(() => Assert.Contains("Please use the address on your voter registration card.", cut.Markup), TestSite.Wait);
        Assert.Contains("That does not look like an email address.", cut.Markup);
        // The success text lives in a .mud-alert, so no alert means no thank-you was shown.
        Assert.Empty(cut.FindAll(".mud-alert"));
        Assert.DoesNotContain(factory.Store.PflSubscribers, x => x.EmailAddress == email);
    }

    [Fact]
    public async Task TheUnsubscribeLinkTakesTheAddressOffTheListAndNamesIt()
    {
        // The address holds a '/', which the unsubscribe route carries in its path.
        var email = SiteApiFactory.NewEmail("ly/n");
        await using var site = new TestSite(factory);
        var form = Fill(site, "120 State St, Madison, WI 53703", email, "Social media");
        form.Button("Sign me up").Click();
        // The test waits for the row so the unsubscribe has something to remove.
        form.WaitForAssertion(() => Assert.Contains(factory.Store.PflSubscribers, x => x.EmailAddress == email), TestSite.Wait);

        // The address goes in upper-cased and escaped, so its '/' and '@' survive the query
        // string.
        var cut = site.Open<PrayForLeadersUnsubscribePage>("/pfl-unsubscribe?e=" + Uri.EscapeDataString(email.ToUpperInvariant()));

        // The page names the address in the casing it was given.
        cut.WaitForAssertion(() => Assert.Contains($"<b>{email.ToUpperInvariant()}</b> will no longer receive the daily prayer email.", cut.Markup), TestSite.Wait);
        Assert.DoesNotContain(factory.Store.PflSubscribers, x => x.EmailAddress == email);
    }
}
