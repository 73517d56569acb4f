/*
 * Asks the API to reset by sending a POST with no body to its maintenance route, and turns any
 * non-success status into an exception.
 */
using IVG.Data.Models.VG;
using System.Text.Json;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Const;
using Microsoft.AspNetCore.Http;

namespace jaldeRia.Shared.Services.Maintenance
{
	public class ApiMaintenanceService : IApiMaintenanceService
	{
		#region Private Fields

		private IIVG_ApiService _apiService;

		#endregion Private Fields

		#region Public Constructors

		public ApiMaintenanceService(IIVG_ApiService apiService)
		{
			_apiService = apiService;
		}

		#endregion Public Constructors


		public async Task Reset()
		{
			var httpResponse = await _apiService.PostAsync<string>("api/maintenance/reset");
			// Only the status is checked; the response body is never read.
			if (httpResponse.HttpResponse?.IsSuccessStatusCode == true)
			{
				return;
			}

			throw new Exception("Something went wrong while attempting to reset");
		}
	}
		
}
