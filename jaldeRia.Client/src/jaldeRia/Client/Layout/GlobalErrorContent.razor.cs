/*
 * Renders the error panel for the given Exception, with content chosen by the hosting environment.
 * In production it shows a shared header and a reload hint and returns. In development it shows
 * the header, then the message, any entries of Exception.Data as JSON, and the stack trace. Other
 * environments, such as Staging, render nothing. Two static helpers write into the same builder,
 * each with its own range of sequence numbers.
 */
using Castle.Core.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using MudBlazor;
using Newtonsoft.Json;
using System.Collections;

namespace jaldeRia.Client.Layout
{
    public class GlobalErrorContent : ComponentBase {
        [Parameter] public required Exception Exception { get; set; }
        [Inject] private IWebAssemblyHostEnvironment HostEnvironment { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning here keeps the message, data and stack trace out of production output.
            if (HostEnvironment.IsProduction())
            {
                RenderErrorHeader(builder);
                builder.AddMarkupContent(10, "<p class=\"alert alert-danger\" role=\"alert\">\r\n        Try reloading.\r\n    </p>");
                return;
            }

            if (HostEnvironment.IsDevelopment())
            {
                RenderErrorHeader(builder);

                builder.AddMarkupContent(11, "<div>\r\n        Error Message:\r\n    </div>\r\n    ");
                RenderAlertParagraph(builder, 12, Exception.Message);

                // The cast lets the IsNullOrEmpty extension for IEnumerable apply, so the Extra
                // Data block is skipped when Data has no entries.
                if (!((IEnumerable)Exception.Data).IsNullOrEmpty())
                {
                    builder.AddMarkupContent(17, "<div>\r\n            Extra Data:\r\n        </div>\r\n        ");
                    RenderAlertParagraph(builder, 18, JsonConvert.SerializeObject(Exception.Data));
                }

                builder.AddMarkupContent(23, "<div>\r\n        Stack Trace:\r\n    </div>\r\n    ");
                RenderAlertParagraph(builder, 24, Exception.StackTrace);
            }
        }

        /// <summary>
        /// Writes a centered MudStack holding a filled error MudAlert, using the fixed sequence
        /// numbers 0 through 9 in both branches.
        /// </summary>
        private static void RenderErrorHeader(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            builder.AddComponentParameter(2, "Justify", (Justify?)Justify.Center);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudAlert>(4);
                stack.AddComponentParameter(5, "Variant", Variant.Filled);
                stack.AddComponentParameter(6, "Class", "my-4");
                stack.AddComponentParameter(7, "Severity", Severity.Error);
                stack.AddComponentParameter(8, "ChildContent", (RenderFragment)(alert =>
                    alert.AddMarkupContent(9, "\r\n            An Unexpected Error Occurred.\r\n        ")));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Takes four consecutive sequence numbers from sequence: a call with 12 uses 12 to 15, so
        /// the later calls at 18 and 24 do not overlap it.
        /// </summary>
        private static void RenderAlertParagraph(RenderTreeBuilder builder, int sequence, string? content)
        {
            builder.OpenElement(sequence, "p");
            builder.AddAttribute(sequence + 1, "class", "alert alert-danger");
            builder.AddAttribute(sequence + 2, "role", "alert");
            builder.AddContent(sequence + 3, content);
            builder.CloseElement();
        }
    }
}
