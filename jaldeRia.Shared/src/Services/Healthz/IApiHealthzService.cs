/*
 * A two-state DbHealth enum and an async health fetch that returns a nullable IVG_HealthInfo.
 */
namespace jaldeRia.Shared.Services.Healthz;

public enum DbHealth
{
    OK,
    Down
}

public interface IApiHealthzService
{
    Task<IVG_HealthInfo?> GetAsync(string dummy);
}
