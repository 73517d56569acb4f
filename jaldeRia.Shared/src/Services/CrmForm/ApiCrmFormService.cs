/*
 * Posts a CRM form query to the API. When the call fails or returns no data, it returns a new,
 * empty CrmFormModel instead of throwing.
 */
using IVG.Data.Models.VG;
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.CrmForm;

public interface IApiCrmFormService
{
	Task<CrmFormModel> QueryCrmFormAsync(GetCrmFormRequest request);
}

public class ApiCrmFormService : IApiCrmFormService
{
	private readonly IIVG_ApiService _apiService;

	public ApiCrmFormService(IIVG_ApiService _apiService)
	{
		this._apiService = _apiService;
	}

	public async Task<CrmFormModel> QueryCrmFormAsync(GetCrmFormRequest request)
	{
		var a_httpResponseMessage = await _apiService.PostAsync<CrmFormModel>("api/crm-form",request);

		// Success needs both a success status and non-null data; a missing HttpResponse counts as
		// failure.
		if (a_httpResponseMessage.HttpResponse?.IsSuccessStatusCode == true && a_httpResponseMessage.Data != null)
		{
			return a_httpResponseMessage.Data;
		}
		return new CrmFormModel();
	}
}
