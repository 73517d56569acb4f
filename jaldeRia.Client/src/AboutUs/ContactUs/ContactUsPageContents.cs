/*
 * Holds every piece of text the contact-us page needs as one content record: the title and lead
 * text, the contact-reason choices, the form labels, the validation errors, the submit outcomes
 * and the SEO fields. Each property is `required` and `init`-only, so an object initializer must
 * set all of them at creation, and none can change afterwards. It implements `IContents` so the
 * shared content service can treat it the same as the other page content types.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.AboutUs.ContactUs;

public class ContactUsPageContents : IContents
{
    /// <summary>
    /// `nameof` makes the key the literal "ContactUsPageContents", so renaming the class also
    /// changes the key used to look up its stored content.
    /// </summary>
    public const string Id = nameof(ContactUsPageContents);

    public required string Title { get; init; }

    public required string LeadText { get; init; }

    public required string SpecificRequestNotes { get; init; }

    public required string ContactByMailHeading { get; init; }

    public required string ReasonLeadLabel { get; init; }

    public required string ReasonLabel { get; init; }

    public required string ReasonRequiredError { get; init; }

    /// <summary>
    /// The four `...Reason` strings are the choices offered for the contact reason, and
    /// `ReasonLabel` and `ReasonRequiredError` go with them.
    /// </summary>
    public required string AboutVoterGuideReason { get; init; }

    public required string AboutElectionReason  { get; init; }

    public required string AboutWebsiteReason { get; init; }

    public required string WithFeedbackReason { get; init; }

    public required string FirstNameLabel { get; init; }

    public required string FirstNameRequiredError { get; init; }

    public required string LastNameLabel { get; init; }

    public required string LastNameRequiredError { get; init; }

    public required string StateLabel { get; init; }

    public required string EmailLabel { get; init; }

    /// <summary>
    /// Email has two errors: one for a missing value and one for a value in the wrong format.
    /// </summary>
    public required string EmailRequiredError { get; init; }

    public required string EmailFormatError  { get; init; }

    public required string SubjectLabel { get; init; }

    public required string MessageLabel { get; init; }

    public required string MessageRequiredError { get; init; }

    public required string SubmitLabel { get; init; }

    public required string GeneralError { get; init; }

    public required string SubmitSuccessMessage { get; init; }

    public required string SeoTitle { get; init; }

    public required string SeoKeywords { get; init; }

    public required string SeoDescription { get; init; }
}
