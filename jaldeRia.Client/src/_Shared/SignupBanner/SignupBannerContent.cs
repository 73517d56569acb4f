/*
 * Holds the labels, blurb and validation messages of the signup banner. Each starts from an
 * English default that callers may overwrite. Id is the class name.
 */
namespace jaldeRia.Client.Components._Shared.SignupBanner;

public class SignupBannerContent
{
    /// <summary>
    /// The default contains HTML bold markup, so it shows as intended only where it is rendered as
    /// markup.
    /// </summary>
    public string Blurb { get; set; } =
        "<b>Stay up to date</b> with important election alerts, news updates, and encouraging reminders";

    public string FirstNameLabel { get; set; } = "First Name";

    public string LastNameLabel { get; set; } = "Last Name";

    public string VotingAddressLabel { get; set; } = "Physical address (NOT a P.O.)";

    public string EmailAddressLabel { get; set; } = "Email address";

    public string SubmitButtonText { get; set; } = "Stay updated";

    public string MissingFirstNameText { get; set; } = "First name is required";

    public string MissingLastNameText { get; set; } = "Last name is required";

    public string MissingVotingAddressText { get; set; } = "Voting address is required";

    public string InvalidVotingAddressText { get; set; } =
        "The voting address entered does not appear to be a valid address";

    public string MissingEmailAddressText { get; set; } = "Email address is required";

    public string InvalidEmailAddressText { get; set; } = "The email address is not formatted as expected.";

    public string NotFoundEmailAddressText { get; set; } =
        "This email address is not valid, please enter a valid email address";

    public string NotFoundWithSuggestionEmailAddressText { get; set; } =
        "The email address {Email} is not valid. Do you mean {Sugg} instead?";

    public const string Id = nameof(SignupBannerContent);

    /// <summary>
    /// Explicit parameterless constructor; every default comes from the property initializers.
    /// </summary>
    public SignupBannerContent() { }
}
