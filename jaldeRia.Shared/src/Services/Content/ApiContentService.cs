/*
 * Fetches content of any caller-chosen type T from the API. When the call fails it throws rather
 * than returning a default value.
 */
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.Content;

public interface IApiContentService
{
	public Task<T> GetContents<T>(ContentRequest contentRequest);
}


public class ApiContentService : IApiContentService
{
	private readonly IIVG_ApiService _apiService;

	public ApiContentService(IIVG_ApiService apiService)
	{
		_apiService = apiService;
	}
	
	public async Task<T> GetContents<T>(ContentRequest contentRequest)
	{
		var response = await _apiService.PostAsync<T>("api/content", contentRequest);
		// A non-success status, a missing response or null data all raise, so callers get either a
		// non-null T or an exception.
		if (response.HttpResponse?.IsSuccessStatusCode != true || response.Data == null)
			throw new Exception("An error occurred while attempting to fetch contents");
		return response.Data!;
	}
}
