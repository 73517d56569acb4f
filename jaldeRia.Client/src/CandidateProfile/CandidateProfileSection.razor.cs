/*
 * Holds the parameters for a titled profile section that wraps child content, with an optional
 * disclaimer marker and a back-to-top label. Its click handler calls the JavaScript function
 * scrollToTarget with the target "top".
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using LazyCache;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile
{
    public partial class CandidateProfileSection : IVG_ComponentBase
    {
        [Parameter]
        public required string Title { get; set; }

        [Parameter]
        public required RenderFragment ChildContent { get; set; }

        [Parameter]
        public bool ShowDisclaimer { get; set; } = false;

        [Parameter]
        public string DisclaimerChar { get; set; } = "*";

        [Parameter]
        public required string BackToTop { get; set; } = "Back to Top";

        private async Task OnGoToTopClick()
        {
            // The string result is awaited and discarded; only the completion of the interop call
            // matters.
            await JsRuntime.InvokeAsync<string>("scrollToTarget", "top");
        }
    }
}
