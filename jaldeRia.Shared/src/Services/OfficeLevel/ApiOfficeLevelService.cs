/*
 * Fetches office levels for a culture by posting the request to the API. It throws when the call
 * fails or returns no data, rather than returning an empty list.
 */
using IVG.Data.Models.VG;
using System.Text.Json;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Const;
using Microsoft.AspNetCore.Http;

namespace jaldeRia.Shared.Services.OfficeLevel
{
    public class ApiOfficeLevelService : IApiOfficeLevelService
    {
        #region Private Fields

        private IIVG_ApiService _apiService;

        #endregion Private Fields

        #region Public Constructors

        public ApiOfficeLevelService(IIVG_ApiService apiService)
        {
            _apiService = apiService;
        }

        #endregion Public Constructors

        public async Task<IEnumerable<OfficeLevelResponse>> GetOfficeLevels(GetOfficeLevelsRequest getOfficeLevelRequest)
        {
            var httpResponse = await _apiService.PostAsync<IEnumerable<OfficeLevelResponse>>("api/office-levels", getOfficeLevelRequest);
            if (httpResponse.HttpResponse?.IsSuccessStatusCode == true && httpResponse.Data is not null)
            {
                return httpResponse.Data;
            }

            throw new Exception("Something went wrong while attempting to fetch office levels");
        }
    }

    /// <summary>
    /// Because this is a record, two requests with the same culture compare equal.
    /// </summary>
    public record GetOfficeLevelsRequest
    {
        /// <summary>
        /// Defaults to "en-US" when the caller sets no culture.
        /// </summary>
        public string CultureInfoK { get; set; } = "en-US";
    }

    public class OfficeLevelResponse
    {
        /// <summary>
        /// Both members are required, so any code that creates a response must set them in an
        /// object initializer.
        /// </summary>
        public required int OfficeLevelK { get; set; }
        public required string Value { get; set; }
    }
}
