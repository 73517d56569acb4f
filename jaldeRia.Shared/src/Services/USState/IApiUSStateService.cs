/*
 * Declares an asynchronous lookup of one US state by its key string.
 */
using IVG.Data.Models.VG;

namespace jaldeRia.Shared.Services.USState;

public interface IApiUSStateService
{
    Task<USStateModel> Get(string statek);
}
