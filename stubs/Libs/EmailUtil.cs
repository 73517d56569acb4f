// Stand-in for the maker's service library (IVG.Libs): email address helpers.

using System.Net.Mail;
using System.Text.RegularExpressions;

namespace IVG.Libs;

public static class EmailUtil
{
    private static readonly Regex EmailPattern = new(
        @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
        RegexOptions.Compiled);

    /// <summary>True when the text has the form of one email address (local part, "@", a domain
    /// with a dot and a top-level name of two letters or more).</summary>
    public static bool IsValidEmail(string? email)
    {
        if (string.IsNullOrWhiteSpace(email))
        {
            return false;
        }

        email = email.Trim();
        if (email.Length > 254 || !EmailPattern.IsMatch(email))
        {
            return false;
        }

        try
        {
            return new MailAddress(email).Address == email;
        }
        catch (FormatException)
        {
            return false;
        }
    }
}
