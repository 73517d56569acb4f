/*
 * Holds the MinimumLevel settings, with a new default instance when none is given.
 */
namespace jaldeRia.Shared.Utilities
{
    public class Serilog
    {
        public MinimumLevel MinimumLevel { get; init; } = new MinimumLevel();
    }
}
