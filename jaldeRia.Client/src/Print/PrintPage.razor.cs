/*
 * Shows a printable ballot saved in browser local storage under PrintViewProps, then opens the
 * browser's print dialog. OnInitializedAsync reads, decompresses and removes the stored
 * properties. BuildRenderTree shows one of four things: a loading view, an alert when local
 * storage is unavailable, the PrintView, or, when nothing was stored, a prompt with the voter
 * guide address lookup. OnAfterRenderAsync then calls the page script that prints after a delay,
 * once per page instance.
 */
using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.ShareVoterGuide;
using jaldeRia.Shared.Services.BrowserInfo.LocalStorage;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using System.Text.Json;

namespace jaldeRia.Client.Components.Print
{
    [Route("/print-ballot")]
    public class PrintPage : IVG_ComponentBase
    {
        [Inject] public required ILocalStorageCapabilitiesService LocalStorageCapabilitiesService { get; set; }
        [Inject] public required Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

        private bool _isLoading = true;
        private PrintView.PrintViewProps? _printViewProps = null;
        /// <summary>
        /// Set before the print call so later renders do not print again.
        /// </summary>
        private bool _printed = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "priveMex - Print My Ballot")));
            builder.CloseComponent();

            builder.OpenComponent<LogVisit>(3);
            builder.AddComponentParameter(4, "WebPageK", WebPage.PrintMyBallot);
            builder.CloseComponent();

            // Checks run in order: loading first, then storage availability, then whether stored
            // props were found.
            if (_isLoading)
            {
                builder.OpenComponent<DefaultLoadingView>(5);
                builder.CloseComponent();
            }
            else if (!AppState.IsLocalStorageAvailable)
            {
                builder.OpenComponent<MudStack>(6);
                builder.AddComponentParameter(7, "AlignItems", (AlignItems?)AlignItems.Center);
                builder.AddComponentParameter(8, "Justify", (Justify?)Justify.Center);
                builder.AddAttribute(9, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<MudAlert>(10);
                    stack.AddComponentParameter(11, "Variant", Variant.Filled);
                    stack.AddComponentParameter(12, "Class", "my-4");
                    stack.AddComponentParameter(13, "Severity", Severity.Error);
                    stack.AddAttribute(14, "ChildContent", (RenderFragment)(alert =>
                        alert.AddContent(15, AppState.CommonPageContents.LocalStorageDisabledMessage.AsMarkupString())));
                    stack.CloseComponent();
                }));
                builder.CloseComponent();
            }
            else if (_printViewProps != null)
            {
                builder.OpenComponent<PrintView>(16);
                builder.AddComponentParameter(17, "Props", _printViewProps);
                builder.CloseComponent();
            }
            else
            {
                // No stored ballot: fetch this page's text and offer the voter guide lookup
                // instead.
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "style", "height: 100vh");
                builder.OpenComponent<FetchContent<PrintPageContents>>(20);
                builder.AddComponentParameter(21, "ComponentK", nameof(PrintPageContents));
                builder.AddComponentParameter(22, "ContainerClass", "mud-height-full");
                builder.AddAttribute(23, "OkView", (RenderFragment<PrintPageContents>)(contents => section =>
                {
                    section.OpenComponent<PageSection>(24);
                    section.AddComponentParameter(25, "SectionVariant", PageSection.Variant.Blue);
                    section.AddComponentParameter(26, "Class", "mud-height-full");
                    section.AddAttribute(27, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<MudStack>(28);
                        stack.AddComponentParameter(29, "AlignItems", (AlignItems?)AlignItems.Center);
                        stack.AddComponentParameter(30, "Justify", (Justify?)Justify.Center);
                        stack.AddComponentParameter(31, "Style", "height: 80vh");
                        stack.AddComponentParameter(32, "Spacing", 6);
                        stack.AddAttribute(33, "ChildContent", (RenderFragment)(content =>
                        {
                            content.AddContent(34, IVG_Icons.IVG_Logo(55, null).AsMarkupString());
                            content.OpenComponent<IVG_Text>(35);
                            content.AddComponentParameter(36, "Typo", Typo.h3);
                            content.AddAttribute(37, "ChildContent", (RenderFragment)(text => text.AddContent(38, contents.CallToAction)));
                            content.CloseComponent();
                            content.OpenComponent<_Shared.MyVoterGuide.MyVoterGuide>(39);
                            content.AddComponentParameter(40, "InputVariant", Variant.Filled);
                            content.AddComponentParameter(41, "AddressLookupLayout", default(AddressLookupLayout));
                            content.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }));
                    section.CloseComponent();
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            // Defines a global printWhenLoaded function, called from OnAfterRenderAsync, that
            // calls window.print 1700 ms after it is invoked.
            builder.AddMarkupContent(42, "<script>\r\n    function printWhenLoaded () {\r\n        setTimeout(print, 1700);\r\n    }\r\n</script>");
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            if (AppState.IsLocalStorageAvailable)
            {
                // The stored value is a byte array holding GZip-compressed JSON of PrintViewProps.
                var propsBytes = await LocalStorage.GetItemAsync<byte[]>("PrintViewProps");
                if (propsBytes != null)
                {
                    var json = IVG.Libs.GZip.DecompressToString(propsBytes);
                    _printViewProps = JsonSerializer.Deserialize<PrintView.PrintViewProps>(json);
                }
                // Removed whether or not it was found, so reopening the page without saving again
                // shows the lookup prompt instead of the previous ballot.
                await LocalStorage.RemoveItemAsync("PrintViewProps");
            }

            // Renders again so the loading view is replaced by the ballot, the alert or the
            // prompt.
            _isLoading = false;
            StateHasChanged();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            // The first render is skipped and the print is requested on a later render once props
            // were loaded; _printed limits it to one call per page instance.
            if (!_printed && !firstRender && _printViewProps != null)
            {
                _printed = true;
                await JsRuntime.InvokeVoidAsync("printWhenLoaded");
            }
        }      
    }
}
