/*
 * Answers the same browser questions on the server from the current HTTP request, wrapping each
 * value in an already-completed Task.
 */
using Microsoft.AspNetCore.Http;
using IVG.Data.Libs.Extensions;

namespace jaldeRia.Shared.Services.BrowserInfo;

public class ServerBrowserInfoService : IBrowserInfoService
{
    private IHttpContextAccessor _httpContextAccessor;

    public ServerBrowserInfoService(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public Task<string> GetUserAgent()
    {
        // Removing carriage returns and line feeds keeps the header on one line. When there is no
        // HttpContext, the null-conditional chain ends in an empty string.
        var rtn = _httpContextAccessor.HttpContext?.Request?
                      .Headers["User-Agent"].ToString().Left(500, true)
                      .Replace("\r", "").Replace("\n", "") ??
                  "";
        return Task.FromResult(rtn);
    }

    public Task<string> GetRefererInfo()
    {
        var rtn = _httpContextAccessor.HttpContext?.Request?
                      .Headers["Referer"].ToString().Left(500, true)
                      .Replace("\r", "").Replace("\n", "") ??
                  "";
        return Task.FromResult(rtn);
    }

    public Task<string> GetIpAddress()
    {
        return Task.FromResult(_httpContextAccessor.HttpContext!.Connection.RemoteIpAddress!.ToString());
    }

    public Task<bool> HasQueryStringParameter(string name)
    {
        // True only when the parameter has a non-empty trimmed value, so a parameter that is
        // present but holds only whitespace counts as absent.
        return Task.FromResult((GetQueryStringParameter(name, "").Result ?? "") != "");
    }

    public Task<string> GetQueryStringParameter(string name, string defaultValue = "")
    {
        defaultValue = (defaultValue ?? "").Trim();
        // SingleOrDefault throws when the parameter appears more than once, as in ?a=1&a=2. A
        // missing parameter yields null and therefore the trimmed default.
        return Task.FromResult(_httpContextAccessor.HttpContext!.Request.Query[name].SingleOrDefault()?.Trim() ?? defaultValue);
    }
}
