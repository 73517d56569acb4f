/*
 * Reads the API's health endpoint and returns its status object. When the call fails or yields no
 * data it returns a default object instead, whose nested parts carry "Could not determine ..."
 * text, so a failed check still has readable values.
 */
using IVG.Data.Models.VG;
using System.Text.Json;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Const;
using Microsoft.AspNetCore.Http;

namespace jaldeRia.Shared.Services.Healthz
{
	public class ApiHealthzService : IApiHealthzService
	{
		#region Private Fields

		private IIVG_ApiService _apiService;

		#endregion Private Fields

		#region Public Constructors

		public ApiHealthzService(IIVG_ApiService apiService)
		{
			_apiService = apiService;
		}

        #endregion Public Constructors

        /// <summary>
        /// The dummy argument is ignored, and an empty string is passed as the client's second
        /// argument.
        /// </summary>
        public async Task<IVG_HealthInfo> GetAsync(string dummy)
        {
            var response = await _apiService.GetAsync<IVG_HealthInfo>("api/healthz", "");
            if (response?.HttpResponse?.IsSuccessStatusCode == true && response?.Data is not null)
            {
                return response.Data;
            }

            return new IVG_HealthInfo();
        }
    }

	public class IVG_HealthInfo
	{

		public VoterWebStatus WebStatus { get; init; } = new VoterWebStatus();
        public DbStatus DbStatus { get; init; } = new DbStatus();
        /// <summary>
        /// Left at DateTime.MinValue in the fallback object, since nothing sets it there.
        /// </summary>
        public DateTime LastUpdatedTimeUTC { get;  init; }
        public string? RedisInstanceName { get; init; }
	}

    public class VoterWebStatus
	{
		public string Version { get; init; } = "Could not determine version";
		public bool IsProduction { get; init; }
		public string SitePrefix { get; init; } = "Could not determine the site prefix";
	}

	public class DbStatus
	{
        public string Name { get; init; } = "Could not determine DB name";

        public bool IsProduction { get; init; }

		/// <summary>
		/// Nullable with no default, unlike the other nested status values.
		/// </summary>
		public DbHealth? Health{get; init; }
	}

}
