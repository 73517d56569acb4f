// Stand-in for the maker's data library (IVG.Data.Db.VgCache): cached answers of outside services.

namespace IVG.Data.Db.VgCache;

/// <summary>The cached result of an email-address verification (NeverBounce's single check).</summary>
public class NeverBounceT
{
    /// <summary>The address that was checked.</summary>
    public string Email { get; set; } = "";

    /// <summary>The verdict: "valid", "invalid", "disposable", "catchall" or "unknown"; empty when
    /// no check was made.</summary>
    public string Result { get; set; } = "";

    /// <summary>A likely intended address when this one looks mistyped (e.g. "gmial.com"); empty
    /// for none.</summary>
    public string? Sugg { get; set; }

    /// <summary>
    /// False only when the check found the address undeliverable (invalid or disposable); an
    /// unchecked or uncertain address counts as valid, so a missing check never blocks anyone.
    /// </summary>
    public bool IsValid()
    {
        var result = (Result ?? "").Trim().ToLowerInvariant();
        return result != "invalid" && result != "disposable";
    }
}
