/*
 * Builds a rounded MudDialog whose whole body comes from a FetchContent template keyed
 * "MyVoterGuideDialogContents". When that template is called with a MyVoterGuideDialogContents
 * object, it lays out a centered column inside a wide container: the logo, a bold heading from the
 * object's LeadText, and the MyVoterGuide lookup form. TriggeredPopupMyVoterGuide opens this
 * dialog through DialogService without parameters, and the dialog host supplies MudDialog as a
 * cascading value.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using MudBlazor;
using MudBlazor.Utilities;
using System.Net.Http.Json;

namespace jaldeRia.Client.Components._Shared.TimedPopup;

/// <summary>
/// Dialog body shown by the teltanix popup: a logo, a lead text from fetched content, and the
/// address lookup form. It renders nothing of its own until FetchContent supplies
/// MyVoterGuideDialogContents.
/// </summary>
public class MyVoterGuideDialog : IVG_ComponentBase
{
    /// <summary>
    /// Set by the dialog host that ShowAsync creates; the required modifier only affects object
    /// initializers, which are not how cascading values arrive.
    /// </summary>
    [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "Class", "rounded-xl");
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(dialogContent =>
        {
            dialogContent.OpenComponent<FetchContent<MyVoterGuideDialogContents>>(3);
            dialogContent.AddComponentParameter(4, "ComponentK", "MyVoterGuideDialogContents");
            dialogContent.AddAttribute(5, "OkView", (RenderFragment<MyVoterGuideDialogContents>)(content => okView =>
            {
                okView.OpenComponent<MudContainer>(6);
                okView.AddComponentParameter(7, "MaxWidth", MaxWidth.ExtraExtraLarge);
                okView.AddAttribute(8, "ChildContent", (RenderFragment)(container =>
                {
                    container.OpenComponent<MudStack>(9);
                    container.AddComponentParameter(10, "AlignItems", (AlignItems?)AlignItems.Center);
                    container.AddComponentParameter(11, "Class", "py-6");
                    container.AddComponentParameter(12, "Spacing", 7);
                    container.AddAttribute(13, "ChildContent", (RenderFragment)(stack =>
                    {
                        // The logo markup is added straight into the stack as content, making it
                        // the stack's first child.
                        stack.AddContent(14, IVG_Icons.IVG_Logo(30, null).AsMarkupString());

                        stack.OpenComponent<IVG_Text>(16);
                        stack.AddComponentParameter(17, "Typo", Typo.h4);
                        stack.AddComponentParameter(18, "Class", "text-bold");
                        stack.AddComponentParameter(19, "Align", Align.Center);
                        // LeadText is added as a plain string, so Blazor renders it as encoded
                        // text, unlike the banner texts that go through AsMarkupString.
                        stack.AddAttribute(20, "ChildContent", (RenderFragment)(text => text.AddContent(21, content.LeadText)));
                        stack.CloseComponent();

                        // Only the vertical address layout and the filled input variant are set
                        // here; everything else about the form is decided inside MyVoterGuide.
                        stack.OpenComponent<MyVoterGuide.MyVoterGuide>(23);
                        stack.AddComponentParameter(24, "AddressLookupLayout", AddressLookupLayout.Vertical);
                        stack.AddComponentParameter(25, "InputVariant", Variant.Filled);
                        stack.CloseComponent();
                    }));
                    container.CloseComponent();
                }));
                okView.CloseComponent();
            }));
            dialogContent.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
