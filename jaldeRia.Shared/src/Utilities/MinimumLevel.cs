/*
 * Holds a default minimum log level as text, "Debug" unless set.
 */
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Shared.Utilities
{
    [ExcludeFromCodeCoverage]
    public class MinimumLevel
    {
        public string Default { get; set; } = "Debug";
    }
}
