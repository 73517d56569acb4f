/*
 * Pixel height strings, in CSS length form, for three heading levels.
 */
namespace jaldeRia.Client.Const;

public static class Skeleton
{
    public const string H1Height = "60px";
    public const string H2Height = "35px";
    public const string H3Height = "28px";
}
