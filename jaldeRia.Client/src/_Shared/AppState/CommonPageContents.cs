using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.AppState;

/// <summary>
/// Common messages that appear on multiple pages
/// </summary>
/// <remarks>
/// Messages that make sense to coalesce, should be coalesced on the back-end.
/// </remarks>
public class CommonPageContents : IContents
{
    /// <summary>
    /// Component key used with ContentRequest to load these texts for a given culture.
    /// </summary>
    public const string Id = "CommonPageContents";

    public required string ReadMore { get; set; }
    public required string ReadLess { get; set; }
    public required string AndMoreTemplate { get; set; }
    public required string DisclaimerTranslation { get; set; }
    public required string TermRepresentsConservative { get; set; }
    public required string TermRepresentsLiberal { get; set; }
    public required string TermRepresentsConservativeShort { get; set; }
    public required string TermRepresentsLiberalShort { get; set; }
    public required string BallotLanguage { get; set; }
    /// <summary>
    /// Shown by AppStateProvider in place of its built-in message once the English texts have
    /// loaded.
    /// </summary>
    public required string AppStateErrorMessage { get; set; }
    public required string DefaultGenericErrorMessage { get; set; }
    public required string LocalStorageDisabledMessage { get; set; }
}
