namespace jaldeRia.Shared.Utilities;

/// <summary>
/// Chooses the orientation of the address lookup layout.
/// </summary>
public enum AddressLookupLayout
{
    Portrait,
    Landscape
}
