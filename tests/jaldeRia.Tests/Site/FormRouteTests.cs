/*
 * Runs the site's form routes end to end against the SiteApiFactory server, calling them through
 * the same API service classes the site uses and then checking the fixture's shared store, its
 * mail folder or the HTTP status. xUnit makes a new instance of the class for each test, so the
 * three service fields are rebuilt every time, while the server and its store are shared across
 * the class through IClassFixture. Each test that writes makes its addresses with NewEmail, so
 * rows left by one test cannot satisfy another's queries.
 */
using System.Net;
using IVG.Data.Models.PFL;
using jaldeRia.Shared.Services.ContactUs;
using jaldeRia.Shared.Services.PostcardMailing;
using jaldeRia.Shared.Services.PrayForLeaders;
using jaldeRia.Shared.Services.SubscriberForm;
using Microsoft.Extensions.Logging.Abstractions;

namespace jaldeRia.Tests.Site;

public class FormRouteTests(SiteApiFactory factory) : IClassFixture<SiteApiFactory>
{
    /// <summary>
    /// Each service is built on factory.Api, which resolves the API client from a new scope;
    /// NullLogger throws away whatever the services log.
    /// </summary>
    private readonly PrayForLeadersApiService _prayer = new(factory.Api, NullLogger<PrayForLeadersApiService>.Instance);
    private readonly ApiPostcardMailingService _postcards = new(factory.Api, NullLogger<ApiPostcardMailingService>.Instance);
    private readonly ApiSignupFormService _forms = new(factory.Api);

    [Fact]
    public async Task APrayerSignUpIsStoredOnceAndRemovedByItsAddressInAnyCase()
    {
        var email = SiteApiFactory.NewEmail("pat");
        // The options are read from the server first, so the form carries the stored "Social
        // media" entry; First throws if no option has that text.
        var howFound = await _prayer.GetHowFound();
        var form = new PrayForLeadersFormModel
        {
            VoterK = 5, FirstName = "Pat", LastName = "Cole", EmailAddress = email, VotingAddress = "120 State St, Madison, WI 53703",
            NormalizedAddress = await _forms.GetNormalizedAddress("120 State St, Madison, WI 53703"), HowFound = howFound.First(x => x.Text == "Social media"),
        };

        // The same form is submitted twice; the Single below only passes if the second call adds
        // no second row for the address.
        await _prayer.SubscribePfl(form);
        await _prayer.SubscribePfl(form);
        // Single throws on zero matches as well as on two or more, so it checks both that the
        // signup was stored and that it was stored only once.
        var stored = factory.Store.PflSubscribers.Single(x => x.EmailAddress == email);
        // The address is passed upper-cased to check that removal matches it regardless of case;
        // the value returned is the address as it was passed in.
        var removed = await _prayer.UnsubscribePfl(email.ToUpperInvariant());

        Assert.Equal(new[] { 1, 2, 3, 4, 5, 9 }, howFound.Select(x => x.Sort));
        // The expected stored address is the upper-case normalized form, and HowFoundK 3 is the
        // key the test expects for the chosen option.
        Assert.Equal(("120 STATE ST, MADISON, WI 53703", (byte)3, "iVG"), (stored.Address, stored.HowFoundK, stored.PartnerK));
        Assert.Equal(email.ToUpperInvariant(), removed);
        Assert.DoesNotContain(factory.Store.PflSubscribers, x => x.EmailAddress == email);
        // An address with nothing after the @ must fail; ThrowsAnyAsync accepts any exception
        // type.
        await Assert.ThrowsAnyAsync<Exception>(() => _prayer.SubscribePfl(new PrayForLeadersFormModel { EmailAddress = "pat@" }));
    }

    [Fact]
    public async Task APostcardPageGetsItsNewestActiveCreativeAndTheMailingAddress()
    {
        var constitution = await _postcards.GetCreative(new PostcardCreativeRequest { PageName = "constitution" });
        // "Harvest" names no page, and the test expects the lookup to fall back to the
        // "Engagement" creative rather than fail.
        var unknown = await _postcards.GetCreative(new PostcardCreativeRequest { PageName = "Harvest" });
        var address = await _postcards.GetPostcardMailingAddress(new PostcardMailingAddressRequest { PostCardMailingAddressK = 3 });
        // An unknown key is expected to come back as an empty model whose key is 0, not as null or
        // an exception.
        var missing = await _postcards.GetPostcardMailingAddress(new PostcardMailingAddressRequest { PostCardMailingAddressK = 404 });

        Assert.Equal((2, "Know your Constitution"), (constitution.PostCardCreativeK, constitution.PostCardLandingPage!.PageHeading));
        Assert.Equal("Engagement", unknown.PageName);
        Assert.Equal("500 CONGRESS AVE, AUSTIN, TX 78701", address.SingleLineAddress);
        Assert.Equal(0, missing.PostCardMailingAddressK);
    }

    [Fact]
    public async Task AContactMessageIsMailedToVoterSupport()
    {
        var email = SiteApiFactory.NewEmail("ada");
        var contactUs = new ContactUsApiService(factory.Api);
        var form = new ContactUsFormModel
        {
            ContactReason = "about the website", FirstName = " Ada ", LastName = "Byron", State = "WI", Email = email,
            Subject = "Broken <link>", Message = "The map does not load.", VoterK = 3, PartnerK = "WFA",
        };
        // Trim turns " Ada " into "Ada", which the subject line below relies on.
        form.Trim();

        await contactUs.PostContactForm(form);
        // The mail is sent in the background, so the test polls the mail folder for a file
        // addressed to the voter-support address.
        var mail = await factory.WaitForMail(factory.Store.Settings.EmailSupportVoter);

        // The subject keeps the raw "<link>", while the sender line in the body has its angle
        // brackets HTML-encoded.
        Assert.Contains("Subject: Contact us: Broken <link> (Ada Byron)", mail);
        Assert.Contains($"Ada Byron &lt;{email}&gt;", mail);
        Assert.Contains("The map does not load.", mail);
        await Assert.ThrowsAnyAsync<Exception>(() => contactUs.PostContactForm(new ContactUsFormModel { Email = "ada@", Message = "Hi" }));
    }

    [Fact]
    public async Task SignupFormsAreFoundByPlaceByEventAndByKey()
    {
        var panelist = await _forms.GetSignupFormLocation(15);
        var byEvent = await _forms.GetSignupFormByEvent("ChurchSummit");
        var eventWithoutForm = await _forms.GetSignupFormByEvent("NoFormEvent");
        var spanish = await _forms.GetSignupForm("Por defecto");

        Assert.Equal(("Panelist", "Por defecto"), (panelist.EnSignupFormK, panelist.EsSignupFormK));
        Assert.Equal(("Church", "/act/church-outreach?kit=1"), (byEvent.SignupFormK, byEvent.PremiumUrl));
        // An event with no form is expected to give an empty SignupFormK rather than null.
        Assert.Equal("", eventWithoutForm.SignupFormK);
        Assert.Equal(3, spanish.NewSubscriberEmailTemplateK);
        // An unknown location is expected to give an empty model with key 0.
        Assert.Equal(0, (await _forms.GetSignupFormLocation(99)).SignupFormLocationK);
    }

    [Fact]
    public async Task EmailCheckJudgesTheAddressFormAndSuggestsACommonDomain()
    {
        var typo = await _forms.CheckOneAsync("ann@gmial.com");
        var good = await _forms.CheckOneAsync("ann+news@example.org");
        var broken = await _forms.CheckOneAsync("ann@@example");

        // A mistyped common domain is judged invalid, and a corrected address is suggested.
        Assert.Equal((false, "ann@gmail.com"), (typo.IsValid(), typo.Sugg));
        Assert.Equal(("valid", "ann+news@example.org"), (good.Result, good.Email));
        Assert.False(broken.IsValid());
    }

    [Fact]
    public async Task AVirtuousLeadIsRecordedAndAMalformedOneRefused()
    {
        var email = SiteApiFactory.NewEmail("lead");
        // A raw client is used because this route takes posted form fields rather than going
        // through an API service.
        using var http = factory.CreateClient();

        var ok = await http.PostAsync("api/VirtuousLeadFormSubmit", new FormUrlEncodedContent(new Dictionary<string, string>
            { ["v"] = "12", ["e"] = email, ["r"] = "newsletter", ["p"] = "TXV" }));
        // A post with only an address that has no @ is expected to be refused with BadRequest.
        var bad = await http.PostAsync("api/VirtuousLeadFormSubmit", new FormUrlEncodedContent(new Dictionary<string, string> { ["e"] = "nobody" }));

        Assert.Equal((HttpStatusCode.OK, HttpStatusCode.BadRequest), (ok.StatusCode, bad.StatusCode));
        Assert.Contains(factory.Store.CrmLeads, x => x is { VoterK: 12, Reference: "newsletter", PartnerK: "TXV" } && x.Email == email);
    }
}
