/*
 * Embeds a hosted donation form in a full-width grid item as an iframe. After the first render it
 * asks JavaScript to append the host page's query string to the iframe's address. The iframe src
 * is built from FormId and VoterK while rendering, and a script that defines
 * window.ensureCorrectSrc is written into the markup right after the item. OnAfterRenderAsync
 * calls that function and iFrameResize once, passing FormId and WidgetId.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.Donate;

public class DonateFormBanner : IVG_ComponentBase
{
    /// <summary>
    /// Reads the page query, turns a leading '?' into '&amp;', appends it to the src of the element
    /// whose id is formId, and writes the result to the element whose id is widgetId. For example,
    /// '?a=1' adds '&amp;a=1' to the end. An empty query leaves both untouched, and any error is
    /// only logged.
    /// </summary>
    private const string EnsureCorrectSrcScript = """
        <script>
            window.ensureCorrectSrc = ({ formId, widgetId }) => {
                try {
                    let parent_query = window.location.search;

                    console.log('parent query: ' + parent_query);
                    if (parent_query.length) {
                        let res = parent_query.charAt(0);
                        console.log('first char: ' + res);
                        if (res === '?') {
                            parent_query = parent_query.replace('?', '&');
                            console.log('replacing ? with &: ' + parent_query);
                        }
                        let newEmbedUrl = document.getElementById(formId).getAttribute('src') + parent_query;
                        console.log('new embed url: ' + newEmbedUrl);
                        document.getElementById(widgetId).setAttribute('src', newEmbedUrl);
                    }
                }
                catch (err) { console.log(err); }
            }
        </script>
        """;

    [Parameter]
    public string FormId { get; set; }
    [Parameter]
    public string WidgetId { get; set; }
    [Parameter]
    public int? VoterK { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddComponentParameter(1, "xs", 12);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "iframe");
            content.AddAttribute(4, "id", WidgetId);
            content.AddAttribute(5, "allowpaymentrequest", "true");
            content.AddAttribute(6, "allow", "payment");
            content.AddAttribute(7, "title", "Base Donation Form");
            // A null VoterK converts to an empty string, so the address then ends with 'voterk='.
            content.AddAttribute(8, "src", "https://raisedonors.com/zentero/" + FormId + "?embed=true&showcontent=true&voterk=" + VoterK.ToString());
            content.AddAttribute(9, "width", "100%");
            content.AddAttribute(10, "frameborder", "0");
            content.AddAttribute(11, "scrolling", "no");
            content.AddAttribute(12, "allowtransparency", "true");
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(13, EnsureCorrectSrcScript);
    }

    protected override Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Both calls are discarded rather than awaited, so a JavaScript failure is not
            // observed here and rendering does not wait on them.
            _ = JsRuntime.InvokeAsync<string>("iFrameResize", new { log = false });
            _ = JsRuntime.InvokeAsync<string>(
            "ensureCorrectSrc",
            new { formId = FormId, widgetId = WidgetId });
        }
        return base.OnAfterRenderAsync(firstRender);
    }
}
