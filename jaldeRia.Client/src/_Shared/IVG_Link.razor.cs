/*
 * Link component whose click handler either asks JavaScript to open Href in a new tab, or dims the
 * page, runs the caller's OnClick callback and then forces a full navigation to Href; the
 * parameters carry MudBlazor styling and HTML attributes for the markup.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using IVG.Data.Libs.Extensions;

namespace jaldeRia.Client.Components._Shared
{
    public partial class IVG_Link
    {
        [Inject] IJSRuntime JsRuntime { get; set; } = null!;

        [Parameter] public Color Color { get; set; } = Color.Primary;
        [Parameter] public Typo Typo { get; set; } = Typo.body1;
        [Parameter] public string? Style { get; set; }
        [Parameter] public string? Tag { get; set; }
        [Parameter] public string? Target { get; set; } = "_self";
        [Parameter] public Underline Underline { get; set; } = Underline.Hover;
        [Parameter] public Dictionary<string, object?> UserAttributes { get; set; } = new();
        [Parameter] public string Rel { get; set; } = "noopener noreferrer";
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public string? Class { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public string? Href { get; set; }
        [Inject] public required NavigationManager NavManager { get; set; }

        private async Task HandleClick(MouseEventArgs e)
        {
            // Target is compared case-insensitively and a null Target counts as not "_blank"; in
            // the new-tab branch OnClick is not invoked, and a null Href falls back to "/".
            if ((Target ?? "").ToLower() == "_blank")
                await JsRuntime.InvokeVoidAsync("openInNewTab", Href ?? "/");
            else {
                await JsRuntime.InvokeVoidAsync("dimPage");
                await OnClick.InvokeAsync();
                // forceLoad true reloads the whole page rather than routing inside the running
                // app.
                NavManager.NavigateTo(Href ?? "/", true);
            }
            await InvokeAsync(StateHasChanged);
        }
    }
}
