// Stand-in for the maker's service library (IVG.Libs): program-wide facts.

using System.Reflection;

namespace IVG.Libs;

public static class Lib
{
    /// <summary>The version of the running program (the entry assembly's version), used to tell
    /// one build's cached files from another's.</summary>
    public static string ProgVersion { get; } =
        (Assembly.GetEntryAssembly() ?? typeof(Lib).Assembly).GetName().Version?.ToString() ?? "0.0.0.0";
}
