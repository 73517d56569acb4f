namespace jaldeRia.Shared.Services.ShareOptions;

public enum PrintOptions
{
    PrintAll,
    PrintSelected,

}

/// <summary>
/// Saves and reloads print options for each election.
/// </summary>
public interface IShareOptionsService
{
    Task SavePrintOptions(ShareOptions shareOptions);
    /// <summary>
    /// Options are keyed by election key.
    /// </summary>
    Task<ShareOptions> GetPrintOptions(int elecK);
}
