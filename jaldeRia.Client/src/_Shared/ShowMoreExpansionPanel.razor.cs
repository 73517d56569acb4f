/*
 * Shows ChildContent in a panel that starts collapsed under a read-more button, and lets a script
 * decide whether collapsing is needed at all. After the first render, it registers a JavaScript
 * listener with a .NET reference and the inner div's id; the script calls HandleResize to switch
 * between collapsible mode and always-expanded mode, which has no button. The button flips
 * _isExpanded, and collapsing scrolls back to the outer div.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class ShowMoreExpansionPanel : IVG_ComponentBase, IDisposable
    {
        /// <summary>
        /// Starts true, so the first render shows the collapsed panel and button until the script
        /// reports otherwise.
        /// </summary>
        private bool _shouldBeCollapsible = true;
        private bool _isExpanded;

        /// <summary>
        /// New GUID ids for each instance keep several panels on one page from sharing the DOM ids
        /// the scripts look up.
        /// </summary>
        private string _elementId = Guid.NewGuid().ToString();
        private string _targetDivId = Guid.NewGuid().ToString();
        private DotNetObjectReference<ShowMoreExpansionPanel>? _dotNetRef;

        [Parameter]
        public required RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "custom-expand-panel panel-with-preview");
            builder.AddAttribute(2, "id", _elementId);

            builder.OpenComponent<MudExpansionPanels>(3);
            builder.AddComponentParameter(4, "Elevation", 0);
            builder.AddComponentParameter(5, "Outlined", false);
            builder.AddComponentParameter(6, "Gutters", false);
            builder.AddComponentParameter(7, "Square", true);
            builder.AddComponentParameter(8, "Dense", true);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(panels =>
            {
                panels.OpenComponent<MudExpansionPanel>(10);
                panels.AddComponentParameter(11, "HideIcon", true);
                // True when collapsing is off or the user has expanded; with _shouldBeCollapsible
                // false it is true whatever _isExpanded holds.
                panels.AddComponentParameter(12, "Expanded", !_shouldBeCollapsible || _isExpanded);
                panels.AddComponentParameter(13, "Gutters", false);
                // A disabled panel cannot be toggled from its header, which leaves the button
                // below as the only toggle.
                panels.AddComponentParameter(14, "Disabled", true);
                panels.AddComponentParameter(15, "Dense", true);
                panels.AddAttribute(16, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<IVG_Text>(17);
                    panel.AddComponentParameter(18, "Class", "reset-default pa-8");
                    panel.AddAttribute(19, "ChildContent", (RenderFragment)(text =>
                    {
                        text.OpenElement(20, "div");
                        text.AddAttribute(21, "id", _targetDivId);
                        text.AddContent(22, ChildContent);
                        text.CloseElement();
                    }));
                    panel.CloseComponent();
                }));
                panels.CloseComponent();
            }));
            builder.CloseComponent();

            if (_shouldBeCollapsible)
            {
                builder.OpenComponent<MudStack>(23);
                builder.AddComponentParameter(24, "AlignItems", (AlignItems?)AlignItems.Center);
                builder.AddComponentParameter(25, "Spacing", 6);
                builder.AddAttribute(26, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudButton>(27);
                    stack.AddComponentParameter(28, "Color", Color.Error);
                    stack.AddComponentParameter(29, "Variant", Variant.Text);
                    stack.AddComponentParameter(30, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleExpansion));
                    stack.AddComponentParameter(31, "Style", "text-decoration: underline");
                    stack.AddAttribute(32, "ChildContent", (RenderFragment)(button =>
                        button.AddContent(33, _isExpanded ? AppState.CommonPageContents.ReadLess : AppState.CommonPageContents.ReadMore)));
                    stack.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        protected override void OnAfterRender(bool firstRender)
        {
            // Registration happens once, on the first render, when the target div already exists
            // in the DOM.
            if (!firstRender)
                return;

            _dotNetRef = DotNetObjectReference.Create(this);  // Store the reference
            JsRuntime.InvokeVoidAsync("register_showMoreExpansionPanelListener", _dotNetRef, _targetDivId);
        }

        [JSInvokable]
        public void HandleResize(bool isUnderThreshold)
        {
            // A report of true (content under the threshold) turns collapsing off, which expands
            // the panel and removes the button; false turns it back on. StateHasChanged is needed
            // because the call comes from JavaScript, outside Blazor's event handling.
            _shouldBeCollapsible = !isUnderThreshold;
            StateHasChanged();
        }

        public void Dispose()
        {
            // A null reference means OnAfterRender never registered, so there is nothing to
            // unregister or release.
            if (_dotNetRef is null)
                return;

            JsRuntime.InvokeVoidAsync("unregisterResizeListener", _targetDivId);
            _dotNetRef.Dispose();  // Dispose the reference
        }

        private async Task ToggleExpansion()
        {
            _isExpanded = !_isExpanded;
            // The collapse is rendered before scrollToTarget runs, so the scroll lands on the
            // outer div's collapsed layout.
            StateHasChanged();
            if (!_isExpanded)
                await JsRuntime.InvokeAsync<string>("scrollToTarget", _elementId);
        }
    }
}
