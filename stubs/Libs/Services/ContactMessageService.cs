// Stand-in for the maker's handling of the contact-us form: the visitor's message is emailed to the
// site's voter-support address through the email service.

using System.Net;
using System.Text;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VgLogs;
using IVG.Data.Services;

namespace IVG.Libs.Services;

public interface IContactMessageService
{
    /// <summary>
    /// Emails the message to voter support. Throws an ArgumentException when the sender's email
    /// address is malformed or the message is empty.
    /// </summary>
    Task SendAsync(string? contactReason, string? firstName, string? lastName, string? state, string? email,
        string? subject, string? message, int voterK, string? partnerK);
}

public class ContactMessageService : IContactMessageService
{
    private readonly IEmailService _emailService;
    private readonly ILookupService _lookupService;

    public ContactMessageService(IEmailService emailService, ILookupService lookupService)
    {
        _emailService = emailService;
        _lookupService = lookupService;
    }

    public async Task SendAsync(string? contactReason, string? firstName, string? lastName, string? state, string? email,
        string? subject, string? message, int voterK, string? partnerK)
    {
        var sender = (email ?? "").Trim();
        if (!EmailUtil.IsValidEmail(sender))
        {
            throw new ArgumentException($"\"{sender}\" is not an email address.", nameof(email));
        }

        if (string.IsNullOrWhiteSpace(message))
        {
            throw new ArgumentException("The message is empty.", nameof(message));
        }

        var support = _lookupService.Singleton.EmailSupportVoter;
        var name = $"{firstName} {lastName}".Trim();
        var body = new StringBuilder()
            .Append("<p><b>Reason:</b> ").Append(Html(contactReason)).Append("</p>")
            .Append("<p><b>From:</b> ").Append(Html(name)).Append(" &lt;").Append(Html(sender)).Append("&gt;</p>")
            .Append("<p><b>State:</b> ").Append(Html(state)).Append("</p>")
            .Append("<p><b>Voter:</b> ").Append(voterK).Append(" <b>Partner:</b> ").Append(Html(partnerK)).Append("</p>")
            .Append("<p><b>Subject:</b> ").Append(Html(subject)).Append("</p>")
            .Append("<p>").Append(Html(message).Replace("\n", "<br/>")).Append("</p>")
            .ToString();

        var emailLog = new EmailLogModel
        {
            FromAddr = support,
            Subject = $"Contact us: {(string.IsNullOrWhiteSpace(subject) ? contactReason : subject)} ({name})".Trim(),
            Body = body,
            SendNotEarlierThan = DateTime.UtcNow,
            EmailSent = 0,
            Category = "ContactUs",
            EmailRecipients = new List<EmailRecipientModel>
            {
                new()
                {
                    EmailAddr = support,
                    EmailRecipientTypeK = "To",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>
                    {
                        new() { EmailEventK = EmailEvent.QUEUED, EmailEventDate = DateTime.UtcNow }
                    }
                }
            }
        };

        await _emailService.SendAndLogAsync(Event.NONE, 0, 0, $"Contact us message from {sender}", emailLog);
    }

    private static string Html(string? text) => WebUtility.HtmlEncode((text ?? "").Trim());
}
