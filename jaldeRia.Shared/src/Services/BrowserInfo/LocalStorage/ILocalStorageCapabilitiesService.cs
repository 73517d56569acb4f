/*
 * Single async call that yields a LocalStorageCapabilities value.
 */
namespace jaldeRia.Shared.Services.BrowserInfo.LocalStorage;

public interface ILocalStorageCapabilitiesService
{
    Task<LocalStorageCapabilities> GetLocalStorageCapabilities();
}
