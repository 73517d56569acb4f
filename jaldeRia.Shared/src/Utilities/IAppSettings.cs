namespace jaldeRia.Shared.Utilities;

/// <summary>
/// Keys for values kept in browser local storage; renaming a member changes the stored key.
/// </summary>
public enum StorageKey
{
    AppStateStorage,
    PartnerK,
    ReferralType,
    Reset,
    /// <summary>
    /// The key the client keeps its saved app state under.
    /// </summary>
    AppState,
}

public enum EntityState
{
    Created,
    Published,
}

/// <summary>
/// Per-deployment settings, such as the database suffix and analytics identifiers.
/// </summary>
public interface IAppSettings
{
    string DatabaseSuffix { get; }
    string SitePrefix { get; }
    string InstanceName { get; }
    string GoogleAnalyticsId { get; }
    string MSClarityId { get; }
}
