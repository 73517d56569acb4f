// Stand-in for the maker's data library (IVG.Data): sign-up form, marketing event, e-mail template and CRM form models of the working (VG) data.

namespace IVG.Data.Models.VG;

/// <summary>
/// A sign-up form with the messages shown and the e-mails sent for new, known and updating
/// subscribers. Messages may hold substitution codes.
/// </summary>
public class SignupFormModel
{
    public string SignupFormK { get; set; } = string.Empty;

    public string? NewSubscriberSubmitConfirmation { get; set; }

    public string? NewSubscriberSignupConfirmation { get; set; }

    public int? NewSubscriberEmailTemplateK { get; set; }

    public string? OldSubscriberSubmitConfirmation { get; set; }

    public string? UpdateSubscriberSubmitConfirmation { get; set; }

    public string? UpdateSubscriberUpdateConfirmation { get; set; }

    public int? UpdateSubscriberEmailTemplateK { get; set; }

    /// <summary>
    /// Where a confirmed subscriber is sent to get the premium offered with the form; empty for
    /// none.
    /// </summary>
    public string? PremiumUrl { get; set; }
}

/// <summary>
/// The sign-up forms used at one place of the site, by language.
/// </summary>
public class SignupFormLocationModel
{
    public int SignupFormLocationK { get; set; }

    public string? EnSignupFormK { get; set; }

    public string? EsSignupFormK { get; set; }
}

/// <summary>
/// An event people sign up at, with the messages shown to new, known and updating subscribers.
/// </summary>
public class MarketingEventModel
{
    public string MarketingEventK { get; set; } = string.Empty;

    /// <summary>
    /// The event's name.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public string? SignupFormK { get; set; }

    public string? NewSubscriberNotification { get; set; }

    public string? OldSubscriberNotification { get; set; }

    public string? UpdateSubscriberNotification { get; set; }
}

/// <summary>
/// An e-mail's subject and body, which may hold substitution codes.
/// </summary>
public class EmailTemplateModel
{
    public string? Subj { get; set; }

    public string? Body { get; set; }
}

/// <summary>
/// A donation (or other) form of the CRM, found by title, year and edition. A form with a forward
/// address ("year/title[/edition]") stands for another form.
/// </summary>
public class CrmFormModel
{
    public string Title { get; set; } = string.Empty;

    public string Year { get; set; } = string.Empty;

    public string Edition { get; set; } = string.Empty;

    public string? FormID { get; set; }

    public string? WidgetID { get; set; }

    public string? ForwardToUrl { get; set; }
}

/// <summary>
/// The sign-up form's contents as sent on.
/// </summary>
public class SubscribeFormResponse
{
    public string SignUpFormK { get; set; } = string.Empty;
    public string Reference { get; set; } = string.Empty;
    public string County { get; set; } = string.Empty;
    public string be1f891e6a0 { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string EmailAddress { get; set; } = string.Empty;
    public string EmailType { get; set; } = string.Empty;
    public string PhoneNumber { get; set; } = string.Empty;
    public string PhoneType { get; set; } = string.Empty;
    public string VotingAddress { get; set; } = string.Empty;
    public string VotingAddress1 { get; set; } = string.Empty;
    public string VotingAddress2 { get; set; } = string.Empty;
    public string VotingCity { get; set; } = string.Empty;
    public string VotingState { get; set; } = string.Empty;
    public string VotingZipCode { get; set; } = string.Empty;
    public string MailingAddress1 { get; set; } = string.Empty;
    public string MailingAddress2 { get; set; } = string.Empty;
    public string MailingCity { get; set; } = string.Empty;
    public string MailingState { get; set; } = string.Empty;
    public string MailingZipCode { get; set; } = string.Empty;
    public string RecaptchaToken { get; set; } = string.Empty;
}
