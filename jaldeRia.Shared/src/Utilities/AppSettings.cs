/*
 * Six string settings, each required so an object initializer must set them all, and init-only so
 * they stay fixed afterward; excluded from coverage.
 */
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Shared.Utilities
{
    [ExcludeFromCodeCoverage]
    public class AppSettings : IAppSettings
    {
        public required string DatabaseSuffix { get; init; }
        public required string SitePrefix { get; init; }
        public required string InstanceName { get; init; }
        public required string DeeplApiKey { get; init; }
        public required string GoogleAnalyticsId { get; init; }
        public required string MSClarityId { get; init; }
    }
}
