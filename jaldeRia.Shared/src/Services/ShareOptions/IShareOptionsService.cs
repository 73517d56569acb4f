namespace jaldeRia.Shared.Services.ShareOptions;

public enum PrintOptions
{
    PrintAll,
    PrintSelected,

    // The names the print views use. Printing every candidate marks the voter's picks on the
    // ballot; printing the selection lists only the picks.
    PrintAllCandidates = PrintAll,
    MarkedBallot = PrintAll,
    PrintSelectedOnly = PrintSelected,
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
