/*
 * Result of a local storage probe; IsAvailable must be set when the object is created.
 */
namespace jaldeRia.Shared.Services.BrowserInfo.LocalStorage;

public class LocalStorageCapabilities
{
    public required bool IsAvailable { get; init; }
}
