/*
 * Single parameterless async Reset call with no result value.
 */
namespace jaldeRia.Shared.Services.Maintenance;

public interface IApiMaintenanceService
{
    Task Reset();
}
