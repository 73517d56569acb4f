/*
 * Reads browser details on the client by calling named JavaScript functions through IJSRuntime, so
 * those functions must exist on the page. The IP lookup falls back to IClientService when the
 * script call throws or returns nothing.
 */
using IVG.Libs.ClientServices;
using Microsoft.JSInterop;
using Castle.Core.Internal;

namespace jaldeRia.Shared.Services.BrowserInfo;

public class ClientBrowserInfoService : IBrowserInfoService
{
    private IJSRuntime _jsRuntime;
    private IClientService _clientService;

    public ClientBrowserInfoService(IJSRuntime jsRuntime, IClientService clientService)
    {
        _jsRuntime = jsRuntime;
        _clientService = clientService;
    }

    public async Task<string> GetUserAgent()
    {
        return await _jsRuntime.InvokeAsync<string>("getUserAgent", [])!;
    }

    public async Task<string> GetRefererInfo()
    {
        return await _jsRuntime.InvokeAsync<string>("getReferrer", [])!;
    }

    public async Task<string> GetIpAddress()
    {
        var rtn = "";
        try
        {
            // Any exception from this call is swallowed, which leaves rtn empty so the fallback
            // below runs.
            rtn = await _jsRuntime.InvokeAsync<string>("getIpAddress", [])!;
        }
        catch (Exception ex)
        {
        }

        if (string.IsNullOrEmpty(rtn))
        {
            // If the service also yields null, the method returns an empty string.
            var ip = await _clientService.GetUserIPAsync();
            if (ip != null) rtn = ip.IP;
        }

        return rtn;
    }

    public async Task<string> GetQueryStringParameter(string name, string defaultValue = "")
    {
        defaultValue = (defaultValue ?? "").Trim();
        // When the script returns null, the trimmed default is used; a value the script does
        // return is passed through untrimmed.
        return (await _jsRuntime.InvokeAsync<string>("getQueryStringParameter", [name])! ?? defaultValue);
    }


    public async Task<bool> HasQueryStringParameter(string name)
    {
        // The name is passed as an argument to the JavaScript function.
        return await _jsRuntime.InvokeAsync<bool>("hasQueryStringParameter", [name]);
    }

}
