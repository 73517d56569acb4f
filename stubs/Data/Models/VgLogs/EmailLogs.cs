// Stand-in for the maker's data library (IVG.Data): e-mail log models of the log (VgLogs) data.

using IVG.Data.Libs.DbEnums;

namespace IVG.Data.Models.VgLogs;

/// <summary>
/// An e-mail queued or sent, with its recipients.
/// </summary>
public class EmailLogModel
{
    public string FromAddr { get; set; } = string.Empty;

    public string Subject { get; set; } = string.Empty;

    public string Body { get; set; } = string.Empty;

    /// <summary>
    /// The e-mail is not sent before this time (UTC).
    /// </summary>
    public DateTime SendNotEarlierThan { get; set; }

    /// <summary>
    /// 0 while queued, 1 once sent.
    /// </summary>
    public int EmailSent { get; set; }

    /// <summary>
    /// What the e-mail is about, for example "Subscribe".
    /// </summary>
    public string Category { get; set; } = string.Empty;

    public List<EmailRecipientModel> EmailRecipients { get; set; } = new();
}

/// <summary>
/// One recipient of a logged e-mail with what happened to it.
/// </summary>
public class EmailRecipientModel
{
    public string EmailAddr { get; set; } = string.Empty;

    public int? EmailListSubscriberK { get; set; }

    /// <summary>
    /// "To", "Cc" or "Bcc".
    /// </summary>
    public string EmailRecipientTypeK { get; set; } = string.Empty;

    public List<EmailRecipientLogModel> EmailRecipientLogs { get; set; } = new();
}

/// <summary>
/// One event of an e-mail to a recipient (queued, sent, bounced and so on).
/// </summary>
public class EmailRecipientLogModel
{
    public EmailEvent EmailEventK { get; set; }

    public DateTime EmailEventDate { get; set; }
}
