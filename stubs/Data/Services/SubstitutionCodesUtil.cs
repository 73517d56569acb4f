// Stand-in for the maker's data library (IVG.Data.Services): fills the substitution codes in the
// texts and email templates of sign-up forms and marketing events.

using System.Net;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;
using IVG.Libs;

namespace IVG.Data.Services;

public static class SubstitutionCodesUtil
{
    /// <summary>
    /// The text with its codes replaced (codes match in any case):
    /// [[first-name]], [[last-name]], [[full-name]], [[email]], [[address]] - the person, taken from
    /// the pending update when one is given (the new values), else from the subscriber;
    /// [[event]] - the marketing event's name; [[site]] - the site's base address;
    /// [[confirm-url]] - the link that confirms the subscription (the subscriber's encrypted key
    /// in "s"); [[update-confirm-url]] - the link that confirms the pending update (its encrypted
    /// key in "u"). Values are HTML-encoded, as the texts are HTML. A code whose value is missing
    /// becomes empty.
    /// </summary>
    public static Task<string> Substitute(
        string? text,
        string? baseUrl,
        EmailListSubscriberModel? subscriber,
        SignupFormModel? signupForm,
        EmailListSubscriberUpdatePendingModel? subscriberUpdatePending = null,
        MarketingEventModel? marketingEvent = null)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Task.FromResult("");
        }

        var site = (baseUrl ?? "").TrimEnd('/') + "/";

        var firstName = subscriberUpdatePending?.FirstName ?? subscriber?.FirstName;
        var lastName = subscriberUpdatePending?.LastName ?? subscriber?.LastName;
        var email = subscriberUpdatePending?.EmailAddress ?? subscriber?.EmailAddress;
        var address = subscriberUpdatePending?.FullAddress ?? subscriber?.FullAddress;

        var confirmUrl = subscriber == null || subscriber.EmailListSubscriberK == 0
            ? ""
            : site + "?s=" + Security.GetEncryptedFromInt(subscriber.EmailListSubscriberK);
        var updateConfirmUrl = subscriberUpdatePending == null || subscriberUpdatePending.EmailListSubscriberUpdatePendingK == 0
            ? ""
            : site + "?u=" + Security.GetEncryptedFromInt(subscriberUpdatePending.EmailListSubscriberUpdatePendingK);

        var values = new Dictionary<string, string?>
        {
            ["[[first-name]]"] = firstName,
            ["[[last-name]]"] = lastName,
            ["[[full-name]]"] = string.Join(" ", new[] { firstName, lastName }.Where(x => !string.IsNullOrWhiteSpace(x))),
            ["[[email]]"] = email,
            ["[[address]]"] = address,
            ["[[event]]"] = marketingEvent?.Text,
            ["[[site]]"] = site,
            ["[[confirm-url]]"] = confirmUrl,
            ["[[update-confirm-url]]"] = updateConfirmUrl,
        };

        var result = text;
        foreach (var (code, value) in values)
        {
            result = result.Replace(code, WebUtility.HtmlEncode(value ?? ""), StringComparison.OrdinalIgnoreCase);
        }

        return Task.FromResult(result);
    }
}
