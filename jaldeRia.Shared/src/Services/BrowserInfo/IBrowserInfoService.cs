/*
 * Async contract for the browser's user agent, referer, IP address and named query-string
 * parameters.
 */
namespace jaldeRia.Shared.Services.BrowserInfo;

public interface IBrowserInfoService
{
    public Task<string> GetUserAgent();
    public Task<string> GetRefererInfo();
    public Task<string> GetIpAddress();
    Task<bool> HasQueryStringParameter(string name);
    Task<string> GetQueryStringParameter(string name, string defaultValue);
}
