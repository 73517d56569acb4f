/*
 * Renders the Google Analytics tag markup as two script elements. The first loads the gtag library
 * asynchronously, with GoogleAnalyticsCode as the id query value. The second is inline JavaScript
 * that sets up window.dataLayer, defines gtag, and calls gtag('config', code).
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared
{
    public class GoogleAnalyticsTag : ComponentBase
    {
        [Parameter] public required string GoogleAnalyticsCode { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "script");
            builder.AddAttribute(1, "async");
            // The code is concatenated directly into the src URL, so whatever string is passed
            // becomes the id query value unchanged.
            builder.AddAttribute(2, "src", "https://www.googletagmanager.com/gtag/js?id=" + GoogleAnalyticsCode);
            builder.CloseElement();
            builder.AddMarkupContent(3, "\r\n");

            builder.OpenElement(4, "script");
            builder.AddMarkupContent(5,
                "\r\n    window.dataLayer = window.dataLayer || [];" +
                "\r\n    function gtag() { dataLayer.push(arguments); }" +
                "\r\n    gtag('js', new Date());" +
                "\r\n\r\n    gtag('config', '");
            // The code goes in as its own content frame between the two markup frames, which open
            // and close the JavaScript string literal around it.
            builder.AddContent(6, GoogleAnalyticsCode);
            builder.AddMarkupContent(7, "');\r\n");
            builder.CloseElement();
        }
    }
}
