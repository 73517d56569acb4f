/*
 * Holds query-string parameter names as constants, so code that reads a key and code that writes
 * it share one spelling.
 */
namespace jaldeRia.Shared.Utilities.Const;

/// <summary>
/// Editing a string changes the key for every user of that constant; renaming a constant does not.
/// </summary>
public static class QS
{
    public const string Subscriber = "s";

    public const string UpdateSubscriber = "u";

    public const string DebugMode = "d";

    public const string Partner = "partner";

    public const string EmailAddress = "email";

    public const string MailingAddress = "address";

    public const string Culture = "culture";

    public const string Reset = "reset";

    public const string ReferralType = "referralType";

    public const string MarketingEvent = "event";

	public const string ResetCache = "resetCache";
}
