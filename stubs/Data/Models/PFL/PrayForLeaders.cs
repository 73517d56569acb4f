// Stand-in for the maker's data library (IVG.Data): pray-for-leaders (PFL) models.

namespace IVG.Data.Models.PFL;

/// <summary>
/// A way people hear of the prayer list, offered on its sign-up form.
/// </summary>
public class HowFoundModel
{
    public byte HowFoundK { get; set; }

    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// The position of the choice in the list.
    /// </summary>
    public int Sort { get; set; }

    /// <summary>
    /// The text, so a selected choice shows as its text.
    /// </summary>
    public override string ToString() => Text;
}

/// <summary>
/// A person signed up to the prayer list.
/// </summary>
public class PflSubscriberModel
{
    public int PflSubscriberK { get; set; }

    public int VoterK { get; set; }

    public string FirstName { get; set; } = string.Empty;

    public string LastName { get; set; } = string.Empty;

    public string EmailAddress { get; set; } = string.Empty;

    public string Address { get; set; } = string.Empty;

    public string PartnerK { get; set; } = string.Empty;

    public byte HowFoundK { get; set; }

    public string AdditionalInformation { get; set; } = string.Empty;
}
