// Stand-in for the maker's email sending (IVG.Libs.Services.IEmailService), which hands mail to an
// outside mail server. Here each message is written as one .eml file (headers and the HTML body)
// to the mail folder that appsettings.json names (Stubs:MailFolder), and recorded in the store's
// email log.

using System.Globalization;
using System.Text;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VgLogs;
using jaldeRia.Stubs;

namespace IVG.Libs.Services;

public class FileEmailService : IEmailService
{
    private static int _sequence;

    private readonly StubOptions _options;
    private readonly DataStore _store;

    public FileEmailService(StubOptions options, DataStore store)
    {
        _options = options;
        _store = store;
    }

    /// <summary>
    /// Writes the message to "{time}_{first recipient}.eml" in the mail folder, marks it sent and
    /// adds it to the email log.
    /// </summary>
    public async Task SendAndLogAsync(Event eventK, LogId logId, UserId userId, string comment, EmailLogModel emailLog)
    {
        ArgumentNullException.ThrowIfNull(emailLog);
        if (!emailLog.EmailRecipients.Any(x => !string.IsNullOrWhiteSpace(x.EmailAddr)))
        {
            throw new ArgumentException("The email has no recipient.", nameof(emailLog));
        }

        var now = DateTime.UtcNow;
        var first = emailLog.EmailRecipients.First(x => !string.IsNullOrWhiteSpace(x.EmailAddr)).EmailAddr.Trim();
        var name = $"{now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref _sequence):D4}_{SafeFileName(first)}.eml";

        Directory.CreateDirectory(_options.MailFolder);
        var path = Path.Combine(_options.MailFolder, name);
        await File.WriteAllTextAsync(path, Message(emailLog, now), new UTF8Encoding(false));

        emailLog.EmailSent = 1;
        lock (_store.Sync)
        {
            _store.EmailLogs.Add(SiteQuery.Copy(emailLog));
        }

        await Log.EventAsync(logId, userId, eventK,
            $"Email \"{emailLog.Subject}\" ({emailLog.Category}) sent to {string.Join(", ", emailLog.EmailRecipients.Select(x => x.EmailAddr))} as {name}. {comment}".Trim());
    }

    private static string Message(EmailLogModel emailLog, DateTime now)
    {
        var text = new StringBuilder();
        text.Append("From: ").Append(emailLog.FromAddr).Append("\r\n");
        foreach (var kind in new[] { "To", "Cc", "Bcc" })
        {
            var addresses = emailLog.EmailRecipients
                .Where(x => string.Equals(x.EmailRecipientTypeK, kind, StringComparison.OrdinalIgnoreCase)
                            || (kind == "To" && string.IsNullOrWhiteSpace(x.EmailRecipientTypeK)))
                .Select(x => x.EmailAddr.Trim())
                .Where(x => x.Length > 0)
                .ToList();
            if (addresses.Count > 0)
            {
                text.Append(kind).Append(": ").Append(string.Join(", ", addresses)).Append("\r\n");
            }
        }

        text.Append("Subject: ").Append(HeaderText(emailLog.Subject)).Append("\r\n");
        text.Append("Date: ").Append(now.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
        text.Append("X-Category: ").Append(HeaderText(emailLog.Category)).Append("\r\n");
        text.Append("MIME-Version: 1.0\r\n");
        text.Append("Content-Type: text/html; charset=utf-8\r\n");
        text.Append("Content-Transfer-Encoding: 8bit\r\n");
        text.Append("\r\n");
        text.Append(emailLog.Body);
        return text.ToString();
    }

    /// <summary>Plain ASCII stays as it is; other text is sent as an RFC 2047 encoded word.</summary>
    private static string HeaderText(string? value)
    {
        var text = (value ?? "").Replace("\r", " ").Replace("\n", " ");
        return text.All(c => c >= 32 && c < 127)
            ? text
            : "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
    }

    private static string SafeFileName(string address)
    {
        var invalid = Path.GetInvalidFileNameChars();
        var name = new string(address.Select(c => invalid.Contains(c) || char.IsWhiteSpace(c) ? '_' : c).ToArray());
        return name.Length > 80 ? name[..80] : name;
    }
}
