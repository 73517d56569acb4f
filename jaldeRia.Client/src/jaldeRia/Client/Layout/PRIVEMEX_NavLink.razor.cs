using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace jaldeRia.Client.Layout
{
    public class PRIVEMEX_NavLink : ComponentBase, IDisposable
    {
        [Inject] public required NavigationManager NavManager { get; set; }

        [Inject] private IJSRuntime JsRuntime { get; set; }

        [Parameter] public string ActiveClass { get; set; } = "active";
        [Parameter] public string? Icon { get; set; }
        [Parameter] public Color IconColor { get; set; }
        [Parameter] public NavLinkMatch Match { get; set; }
        [Parameter] public string Class { get; set; } = "";
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public string? Target { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public bool DisableRipple { get; set; }
        [Parameter] public string? Href { get; set; }
        [Parameter] public bool ForceLoad { get; set; }

        /// <summary>
        /// The "rel" attribute is specified to express the relationship between two linked resources.
        /// https://developer.mozilla.org/en-US/docs/Web/HTML/Attributes/rel
        /// </summary>
        [Parameter] public string? Rel { get; set; }

        /// <summary>
        /// The additional match option for global access. NOTE: It is only to make the active highlight in the Navmenu.
        /// Calling the method or navigation will be handled with the original href.
        /// </summary>
        [Parameter] public IEnumerable<(string path, NavLinkMatch match)>? AdditionalUrlMatches { get; set; }

        /// <summary>
        /// When neither Href nor an extra path matches, this still ends with a trailing space and
        /// adds nothing, so Class stays in effect.
        /// </summary>
        private string CalculateClass => Class + " " + (IsActiveByAdditionalUrl ? ActiveClass : "");
        /// <summary>
        /// Matches Href under Match, and each extra path under its own match, only on the local
        /// path of the current URI, ignoring case, so "/Orders" matches "/orders/5" under prefix
        /// matching but only "/orders" exactly under All. With no Href and no extra matches given,
        /// the result is false.
        /// </summary>
        private bool IsActiveByAdditionalUrl =>
            (Href == null ? AdditionalUrlMatches : (AdditionalUrlMatches ?? []).Append((Href, Match)))?.Any(tuple =>
            {
                var (path, match) = tuple;
                return match == NavLinkMatch.All
                    ? path.Equals(new Uri(NavManager.Uri).LocalPath, StringComparison.OrdinalIgnoreCase)
                    : new Uri(NavManager.Uri).LocalPath.StartsWith(path, StringComparison.OrdinalIgnoreCase);
            }) ?? false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudNavLink>(0);
            builder.AddComponentParameter(1, "Icon", Icon);
            builder.AddComponentParameter(2, "IconColor", IconColor);
            builder.AddComponentParameter(3, "Match", Match);
            builder.AddComponentParameter(4, "Target", Target);
            builder.AddComponentParameter(5, "ActiveClass", ActiveClass);
            // Clicks are routed through HandleClick rather than handed straight to MudNavLink, so
            // the bound OnClick runs first, then the page dims, and only then does navigation
            // happen.
            builder.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
            builder.AddComponentParameter(7, "Disabled", Disabled);
            builder.AddComponentParameter(8, "Ripple", !DisableRipple);
            builder.AddComponentParameter(9, "ForceLoad", ForceLoad);
            builder.AddComponentParameter(10, "Class", CalculateClass);
            builder.AddAttribute(11, "rel", Rel);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(content => content.AddContent(13, ChildContent)));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Re-renders on every navigation so that the highlight from the extra paths follows
            // the current URL; Dispose must unsubscribe, or the NavigationManager would keep this
            // instance alive.
            NavManager.LocationChanged += HandleLocationChanged;
        }

        private void HandleLocationChanged(object? sender, Microsoft.AspNetCore.Components.Routing.LocationChangedEventArgs e)
        {
            StateHasChanged();
        }

        public void Dispose()
        {
            NavManager.LocationChanged -= HandleLocationChanged;
        }

        private async Task HandleClick(MouseEventArgs e)
        {
            // Call the OnClick event if it's bound
            await OnClick.InvokeAsync(e);

            await JsRuntime.InvokeVoidAsync("dimPage");

            // Navigate to the Href URL
            NavManager.NavigateTo(Href ?? "/", ForceLoad);
        }
    }
}
