/*
 * Shows an error-severity filled alert, centered in a fixed-height stack, and logs the supplied
 * exception each time parameters are set. The displayed message has a default apology that callers
 * may replace. The same message is used as the log text, and the exception itself is attached to
 * the log entry.
 */
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class DefaultErrorView : ComponentBase
    {
        [Parameter,EditorRequired]
        public required Exception Exception { get; set; }

        [Inject,EditorRequired]
        public required ILogger<DefaultErrorView> Logger { get; set; }

        [Parameter]
        public int? Height { get; set; } = 100;

        [Parameter]
        public string Message { get; set; } = "We are sorry, but an unexpected error has occurred." +
                                              " Please let us know what happened by sending an email to info@support.example.";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MudStack>(0);
            __builder.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            __builder.AddComponentParameter(2, "Justify", (Justify?)Justify.Center);
            __builder.AddComponentParameter(3, "Style", GetStyle());
            __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudAlert>(5);
                stack.AddComponentParameter(6, "Variant", Variant.Filled);
                stack.AddComponentParameter(7, "Class", "my-4");
                stack.AddComponentParameter(8, "Severity", Severity.Error);
                // Message goes through AsMarkupString, so whatever a caller passes in is handed on
                // in that form rather than as plain text.
                stack.AddAttribute(9, "ChildContent", (RenderFragment)(alert => alert.AddContent(10, Message.AsMarkupString())));
                stack.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Height 100 yields "height: 100px" for the stack's inline style.
        /// </summary>
        string GetStyle()
        {
            return $"height: {Height}px";
        }

        /// <summary>
        /// This runs on the first render and again each time the parent supplies parameters, so one
        /// exception can be logged more than once if the parent re-renders.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // The log text falls back from Message to the exception's own message to an empty
            // string. With the non-empty default Message, the exception's message is used only
            // when a caller sets Message to null.
            Logger.LogError(Exception, Message ?? Exception.Message ?? "");
        }
    }
}
