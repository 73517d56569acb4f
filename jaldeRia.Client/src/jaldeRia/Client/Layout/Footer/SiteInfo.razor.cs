using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Shared.Services.Maintenance;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Layout.Footer;

public class SiteInfo : ComponentBase
{
    /// <summary>
    /// Both cascading parameters are marked required, yet the render still checks _content for null
    /// and renders nothing in that case. _appStateProvider is read only inside Reset.
    /// </summary>
    [CascadingParameter] public required MainLayoutContent _content { get; set; }
    [CascadingParameter] public required AppStateProvider _appStateProvider { get; set; }

    [Inject] public required IApiMaintenanceService ApiMaintenanceService { get; set; }
    [Inject] public required ILogger<SiteInfo> Logger { get; set; }
    [Inject] public required NavigationManager NavigationManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (_content != null)
        {
            __builder.OpenComponent<MudStack>(0);
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)((__builder2) =>
            {
                // The two logo images are wrapped in ToggleVisibilityWithPartner with opposite
                // values, Hide for the first and Show for the second, and both are 250 wide; that
                // component decides which one appears.
                __builder2.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(2);
                __builder2.AddComponentParameter(3, "Visibility", jaldeRia.Client.Const.Visibility.Hide);
                __builder2.AddAttribute(4, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<MudImage>(5);
                    __builder3.AddComponentParameter(6, "Src", "/images/privemex-logo.svg");
                    __builder3.AddComponentParameter(7, "Width", 250);
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(8, "\r\n\r\n        ");
                __builder2.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(9);
                __builder2.AddComponentParameter(10, "Visibility", jaldeRia.Client.Const.Visibility.Show);
                __builder2.AddAttribute(11, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<MudImage>(12);
                    __builder3.AddComponentParameter(13, "Src", "/images/powered-by-privemex.svg");
                    __builder3.AddComponentParameter(14, "Width", 250);
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(15, "\r\n\r\n        ");
                __builder2.OpenComponent<MudText>(16);
                __builder2.AddComponentParameter(17, "Typo", Typo.subtitle2);
                __builder2.AddAttribute(18, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.AddContent(19, _content.DivisionOf.AsMarkupString());
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(20, "\r\n\r\n        ");
                // The disclaimer text sits in an italic element inside the same Hide wrapper that
                // guards the first logo.
                __builder2.OpenComponent<jaldeRia.Client.Components._Shared.ToggleVisibilityWithPartner>(21);
                __builder2.AddComponentParameter(22, "Visibility", jaldeRia.Client.Const.Visibility.Hide);
                __builder2.AddAttribute(23, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<MudText>(24);
                    __builder3.AddComponentParameter(25, "Typo", Typo.subtitle2);
                    __builder3.AddAttribute(26, "ChildContent", (RenderFragment)((__builder4) =>
                    {
                        __builder4.OpenElement(27, "i");
                        __builder4.AddContent(28, _content.NotAffiliated.AsMarkupString());
                        __builder4.CloseElement();
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(29, "\r\n\r\n        ");
                __builder2.OpenComponent<MudText>(30);
                __builder2.AddComponentParameter(31, "Typo", Typo.subtitle2);
                __builder2.AddComponentParameter(32, "Class", "color-gray-200");
                __builder2.AddComponentParameter(33, "Style", "font-weight: 300;");
                __builder2.AddAttribute(34, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenElement(35, "span");
                    // Clicking the span runs Reset through an EventCallback bound to this
                    // component, so Blazor re-renders this component once the handler's task
                    // completes.
                    __builder3.AddAttribute(36, "onclick", EventCallback.Factory.Create(this, Reset));
                    __builder3.AddContent(37, _content.Copyright.Replace("{year}", DateTime.Today.Year.ToString()).AsMarkupString());
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>
    /// Order matters here. The API reset and the user reset are awaited one after the other, and
    /// the forced reload comes last so it cannot cut either one short. If either call throws, the
    /// navigation never happens.
    /// </summary>
    private async Task Reset()
    {
        Logger.LogInformation("Clearing cache and user");
        await ApiMaintenanceService.Reset();
        await _appStateProvider.ResetUser();
        // AbsolutePath keeps only the path, so a current address ending in /insights?tab=2#top
        // reloads as /insights. Passing true forces the browser to fetch the page afresh instead
        // of routing within the app.
        NavigationManager.NavigateTo(new Uri(NavigationManager.Uri).AbsolutePath, true);
    }
}
