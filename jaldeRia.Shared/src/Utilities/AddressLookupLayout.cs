namespace jaldeRia.Shared.Utilities;

/// <summary>
/// Chooses the orientation of the address lookup layout.
/// </summary>
public enum AddressLookupLayout
{
    Portrait,
    Landscape,

    // The names the client components use. Mobile is the layout with the field and the button
    // side by side on wider screens; the others stack them, as Portrait does.
    Mobile = Landscape,
    Default = Portrait,
    Vertical = Portrait,
    DefaultWide = Portrait
}
