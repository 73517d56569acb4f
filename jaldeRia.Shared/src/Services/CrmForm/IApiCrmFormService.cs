/*
 * Async query that returns one CrmFormModel for a GetCrmFormRequest.
 */
namespace jaldeRia.Shared.Services.CrmForm;

public interface IApiCrmFormService
{
    Task<IVG.Data.Models.VG.CrmFormModel> QueryCrmFormAsync(GetCrmFormRequest request);
}
