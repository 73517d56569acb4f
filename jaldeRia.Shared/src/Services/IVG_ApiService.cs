/*
 * Sends GET, POST and DELETE requests through an injected HttpClient and wraps each reply in an
 * IVG_EntityResponse that carries the raw HttpResponseMessage, the deserialized Data and a list of
 * ErrorMessages. Each public call logs its entry, resets the client's default headers with
 * AddStandardHeaders, sends the request and hands the reply to one of two parsers, one for a
 * single object and one for a sequence. The parsers fill Data with Newtonsoft.Json only on a
 * success status, and turn a reply with no content into a message that HandleNoContent picks from
 * the status code. IVG HttpResponseException failures are logged and their message chain is copied
 * into ErrorMessages rather than rethrown.
 */
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using IVG.Data.Records.VGFinal;
using Microsoft.Extensions.Logging;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using static IVG.Data.Records.VGFinal.VgFinalEmailSignupRequestRecord;

namespace jaldeRia.Shared.Services
{
    public class IVG_ApiService : IIVG_ApiService
    {
        /// <summary>
        /// Headers are set on this client's DefaultRequestHeaders, not per request, so they apply
        /// to everything sent through the same instance.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly ILogger<IVG_ApiService> _logger;

        /// <summary>
        /// Product name for the User-Agent header, paired with the executing assembly's version.
        /// </summary>
        private const string USER_AGENT_NAME = "api-client.example";

        public IVG_ApiService(HttpClient httpClient, ILogger<IVG_ApiService> logger)
        {
            _httpClient = httpClient;
            _logger = logger;
        }

        #region Api methods
        public async Task<IVG_EntityResponse<T>> GetAsync<T>(string endpoint, string parameters = "")
        {
            _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetAsync), endpoint, parameters);
            var rtn = new IVG_EntityResponse<T>();
            try
            {
                // Runs before the send because the default headers are read when the request goes
                // out.
                AddStandardHeaders(_httpClient.DefaultRequestHeaders);

                // The caller passes an already encoded query without its '?': "id=5&page=2"
                // becomes endpoint + "?id=5&page=2", while null or empty leaves the endpoint bare.
                var param = string.IsNullOrEmpty(parameters) ? "" : "?" + parameters;

                var result = await _httpClient.GetAsync(endpoint + param);

                // A failure status does not throw here; it comes back with Data unset and the
                // status on HttpResponse.
                rtn = await ParseHttpResponseAsync<T>(result);
            }
            catch (IVG.Libs.IvgApi.HttpResponseException ex)
            {
                // Only this exception type is caught; any other, including a JSON error raised
                // while parsing, propagates to the caller.
                _logger.LogError(ex, "An error occurred in GetAsync while calling {endpoint} with parameters: {parameters}", endpoint, parameters);
                // Messages go outermost first, then each inner exception in turn, so a chain of
                // three adds three entries; rtn is still the empty response made above, since the
                // parse assignment never completed.
                rtn.ErrorMessages.Add(ex.Message);
                var inner = ex.InnerException;
                while (inner != null)
                {
                    rtn.ErrorMessages.Add(inner.Message);
                    inner = inner.InnerException;
                }
            }
            return rtn;
        }

        public async Task<IVG_EntityResponse<IEnumerable<T>>> GetListAsync<T>(string endpoint, string parameters = "")
        {
            _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetListAsync), endpoint, parameters);
            var rtn = new IVG_EntityResponse<IEnumerable<T>>();
            try
            {
                AddStandardHeaders(_httpClient.DefaultRequestHeaders);

                var result = await _httpClient.GetAsync(endpoint + "?" + parameters);

                rtn = await ParseHttpResponseForListAsync<T>(result);
            }
            catch (IVG.Libs.IvgApi.HttpResponseException ex)
            {
                _logger.LogError(ex, "An error occurred in GetListAsync while calling {endpoint} with parameters: {parameters}", endpoint, parameters);
                rtn.ErrorMessages.Add(ex.Message);
                var inner = ex.InnerException;
                while (inner != null)
                {
                    rtn.ErrorMessages.Add(inner.Message);
                    inner = inner.InnerException;
                }
            }
            return rtn;
        }

        /// <summary>
        /// A non-null body is serialized by System.Net.Http.Json, which uses System.Text.Json,
        /// while the reply is read with Newtonsoft.Json, so naming attributes on models must suit
        /// each library separately.
        /// </summary>
        public async Task<IVG_EntityResponse<T>> PostAsync<T>(string endpoint, object? body)
        {
            _logger.LogEntryExit(this, LogLevel.Trace, nameof(PostAsync), endpoint, body);

            var rtn = new IVG_EntityResponse<T>();
            try
            {
                AddStandardHeaders(_httpClient.DefaultRequestHeaders);
                HttpResponseMessage result;
                if (body != null)
                {
                    result = await _httpClient.PostAsJsonAsync(endpoint, body);
                }
                else
                {
                    // With no body the request goes out without content.
                    result = await _httpClient.PostAsync(endpoint, null);
                }

                rtn = await ParseHttpResponseAsync<T>(result);

            }
            catch (IVG.Libs.IvgApi.HttpResponseException ex)
            {
                _logger.LogError(ex, ($"An error occurred in {nameof(PostAsync)} while calling {endpoint} with parameters: {body}"), endpoint, body);
                rtn.ErrorMessages.Add(ex.Message);
                var inner = ex.InnerException;
                while (inner != null)
                {
                    rtn.ErrorMessages.Add(inner.Message);
                    inner = inner.InnerException;
                }
            }
            return rtn;

        }

        /// <summary>
        /// Posts with no body by forwarding null to the overload above.
        /// </summary>
        public async Task<IVG_EntityResponse<T>> PostAsync<T>(string endpoint)
        {
            return await PostAsync<T>(endpoint, null);
        }

        /// <summary>
        /// Same flow as GetAsync, with no query string and no body.
        /// </summary>
        public async Task<IVG_EntityResponse<T>> DeleteAsync<T>(string endpoint)
        {
            _logger.LogEntryExit(this, LogLevel.Trace, nameof(DeleteAsync), endpoint);

            var rtn = new IVG_EntityResponse<T>();
            try
            {
                AddStandardHeaders(_httpClient.DefaultRequestHeaders);

                var result = await _httpClient.DeleteAsync(endpoint);

                rtn = await ParseHttpResponseAsync<T>(result);

            }
            catch (IVG.Libs.IvgApi.HttpResponseException ex)
            {
                _logger.LogError(ex, "An error occurred in DeleteAsync while calling {endpoint}", endpoint);
                rtn.ErrorMessages.Add(ex.Message);
                var inner = ex.InnerException;
                while (inner != null)
                {
                    rtn.ErrorMessages.Add(inner.Message);
                    inner = inner.InnerException;
                }
            }
            return rtn;
        }
        #endregion

        #region Api utilities
        /// <summary>
        /// Builds a fresh response holding the raw reply. When content exists it is read as text,
        /// and only a success status deserializes it into Data; when Content is null, a
        /// status-based message from HandleNoContent is added instead.
        /// </summary>
        private async Task<IVG_EntityResponse<T>> ParseHttpResponseAsync<T>(HttpResponseMessage httpResponse)
        {
            var rtn = new IVG_EntityResponse<T>();

            rtn.HttpResponse = httpResponse;

            if (httpResponse.Content != null)
            {
                var contents = await httpResponse.Content.ReadAsStringAsync();
                // On a failure status the body is read but dropped and no message is added, so
                // callers read the status from HttpResponse.
                if (httpResponse.IsSuccessStatusCode)
                {
                    rtn.Data = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(contents);
                }
            }
            else
            {
                rtn.ErrorMessages.Add(HandleNoContent((int)httpResponse.StatusCode));
            }

            return rtn;
        }

        /// <summary>
        /// Same as ParseHttpResponseAsync, but deserializes the body as IEnumerable&lt;T&gt;.
        /// </summary>
        private async Task<IVG_EntityResponse<IEnumerable<T>>> ParseHttpResponseForListAsync<T>(HttpResponseMessage httpResponse)
        {
            var rtn = new IVG_EntityResponse<IEnumerable<T>>();

            rtn.HttpResponse = httpResponse;

            if (httpResponse.Content != null)
            {
                var contents = await httpResponse.Content.ReadAsStringAsync();
                if (httpResponse.IsSuccessStatusCode)
                {
                    rtn.Data = Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<T>>(contents);
                }
            }
            else
            {
                rtn.ErrorMessages.Add(HandleNoContent((int)httpResponse.StatusCode));
            }

            return rtn;
        }

        private void AddStandardHeaders(HttpRequestHeaders headers)
        {
            // Clearing first keeps repeated calls on the shared headers from piling up duplicate
            // User-Agent and Accept values.
            headers.UserAgent.Clear();
            var userAgent = new ProductInfoHeaderValue(new ProductHeaderValue(USER_AGENT_NAME, Assembly.GetExecutingAssembly()?.GetName()?.Version?.ToString()));
            headers.UserAgent.Add(userAgent);

            headers.Accept.Clear();
            headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            headers.CacheControl = new CacheControlHeaderValue
            {
                NoStore = true,
                MaxAge = TimeSpan.FromMinutes(1)
            };

        }

        /// <summary>
        /// Maps a status code to a message by range: 2xx reports empty content, 4xx separates 400
        /// from the rest, 5xx names 500, 502 and 503, and any other code is reported as unknown.
        /// For example, 404 gives the generic client message and 504 the generic server message.
        /// </summary>
        private string HandleNoContent(int statusCode)
        {
            var rtn = string.Empty;
            if (statusCode >= 200 && statusCode < 300)
            {
                rtn = "The call was successful, but the return contents was empty, which is unexpected.";

            }
            else if (statusCode >= 400 && statusCode < 500)
            {
                if (statusCode == 400)
                {
                    rtn = "The request was invalid or could not be understood by IVG API. Reformat the request and try again.";
                }
                else
                {
                    rtn = "A generic client request error occurred, without any additional information.";
                }
            }
            else if (statusCode >= 500 && statusCode < 600)
            {
                switch (statusCode)
                {
                    case 500:
                        rtn = "A server error occurred.";
                        break;
                    case 502:
                        rtn = "A gateway error occurred. Either a load balancer or web server had trouble. Try the request again.";
                        break;
                    case 503:
                        rtn = "The server was unavailable at the time of the request. Try the request again.";
                        break;
                    default:
                        rtn = "A generic server error occurred, without any additional information.";
                        break;
                }
            }
            else
            {
                // Reached for codes below 200, from 300 to 399, and 600 up; 302, for example, is
                // quoted as [302] in the message.
                rtn = $"An unknown HTTP Response Code [{statusCode}] was returned with no additional information.";
            }

            return rtn;
        }
        #endregion
    }
}
