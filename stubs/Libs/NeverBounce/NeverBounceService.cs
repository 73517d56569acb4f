// Stand-in for the outside email-verification service (NeverBounce's single check), which the
// site asks whether an address can receive mail. Here only the address's form is checked: a
// well-formed address is "valid"; a malformed one, or one whose domain is a near miss of a common
// mail domain (e.g. "gmial.com"), is "invalid", the latter with the likely intended address.

using IVG.Data.Db.VgCache;

namespace IVG.Libs.NeverBounce;

public interface INeverBounceService
{
    /// <summary>The verdict on one address.</summary>
    Task<NeverBounceT> CheckOneAsync(string email);
}

public class NeverBounceService : INeverBounceService
{
    /// <summary>Common mail domains; a domain that is a near miss of one of them is taken for a
    /// typing slip. Real domains close to another (ymail.com and gmail.com) are both listed.</summary>
    private static readonly string[] CommonDomains =
    {
        "gmail.com", "yahoo.com", "hotmail.com", "outlook.com", "aol.com", "icloud.com", "msn.com",
        "live.com", "comcast.net", "att.net", "verizon.net", "sbcglobal.net", "protonmail.com",
        "me.com", "mac.com", "mail.com", "ymail.com", "gmx.com", "rocketmail.com", "charter.net",
    };

    public Task<NeverBounceT> CheckOneAsync(string email)
    {
        var address = (email ?? "").Trim();
        var result = new NeverBounceT { Email = address, Result = "valid" };

        if (!EmailUtil.IsValidEmail(address))
        {
            result.Result = "invalid";
            return Task.FromResult(result);
        }

        var at = address.LastIndexOf('@');
        var domain = address[(at + 1)..].ToLowerInvariant();
        if (!CommonDomains.Contains(domain))
        {
            var intended = CommonDomains
                .Select(x => new { Domain = x, Distance = Distance(domain, x) })
                .Where(x => x.Distance > 0 && x.Distance <= (domain.Length >= 9 ? 2 : 1))
                .OrderBy(x => x.Distance)
                .FirstOrDefault();
            if (intended != null)
            {
                result.Result = "invalid";
                result.Sugg = address[..(at + 1)] + intended.Domain;
            }
        }

        return Task.FromResult(result);
    }

    /// <summary>The number of single-letter edits (insert, delete, change, swap of neighbours)
    /// that turn one text into the other.</summary>
    private static int Distance(string a, string b)
    {
        var d = new int[a.Length + 1, b.Length + 1];
        for (var i = 0; i <= a.Length; i++) d[i, 0] = i;
        for (var j = 0; j <= b.Length; j++) d[0, j] = j;
        for (var i = 1; i <= a.Length; i++)
        {
            for (var j = 1; j <= b.Length; j++)
            {
                var cost = a[i - 1] == b[j - 1] ? 0 : 1;
                d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                {
                    d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                }
            }
        }

        return d[a.Length, b.Length];
    }
}
