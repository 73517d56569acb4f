/*
 * Detects whether browser local storage works by writing, reading and removing a test key, then
 * keeps that answer for the lifetime of the service instance.
 */
using Blazored.LocalStorage;

namespace jaldeRia.Shared.Services.BrowserInfo.LocalStorage;

public class BlazoredLocalStorageCapabilitiesService : ILocalStorageCapabilitiesService
{
    public const string TestKey = "Vg.LocalStorageCapabilities.TestKey";
    private readonly ILocalStorageService localStorageService;
    private readonly Lazy<Task<LocalStorageCapabilities>> lazyCapabilities;

    public BlazoredLocalStorageCapabilitiesService(ILocalStorageService localStorageService)
    {
        this.localStorageService = localStorageService;
        // Lazy starts the probe only on the first request and hands back the same Task afterwards,
        // so concurrent callers all await a single check.
        this.lazyCapabilities = new Lazy<Task<LocalStorageCapabilities>>(async () =>
        {
            try
            {
                await localStorageService.SetItemAsStringAsync(TestKey, string.Empty);
                await localStorageService.GetItemAsStringAsync(TestKey);
                await localStorageService.RemoveItemAsync(TestKey);
                return new LocalStorageCapabilities() { IsAvailable = true };
            }
            catch (Exception ex)
            {
                // A failure in any of the three calls reports IsAvailable as false instead of
                // throwing.
                return new LocalStorageCapabilities() { IsAvailable = false };
            }
        });
    }

    public Task<LocalStorageCapabilities> GetLocalStorageCapabilities()
    {
        return lazyCapabilities.Value;
    }
}
