/*
 * Holds a single partner key constant, whose string value matches its name.
 */
namespace jaldeRia.Client.Const;

public static class PartnerK
{
    public const string IVG = "IVG";
}
