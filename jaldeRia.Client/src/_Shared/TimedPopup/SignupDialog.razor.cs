/*
 * Wraps the signup banner in a rounded MudDialog for the timed signup popup. The banner is set up
 * for this placement: light, unpadded, focused on open, tagged with SignupFormLocation.TimedPopup
 * and the reference "Timed Popup", and told not to scroll to its container. The OnSubmitSuccess
 * callback received from the opener is handed straight to the banner.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.DbEnums;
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

public class SignupDialog : IVG_ComponentBase
{
    [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }
    [Parameter]  public required Func<Task> OnSubmitSuccess { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "Class", "rounded-xl");
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(dialogContent =>
        {
            // The wrapper div adds vertical padding, and its negative horizontal margin (mx-n3)
            // pulls the banner outward past the dialog content's side padding.
            dialogContent.OpenElement(3, "div");
            dialogContent.AddAttribute(4, "class", "pb-6 pt-2 mx-n3");
            dialogContent.OpenComponent<SignupBanner.SignupBanner>(5);
            dialogContent.AddComponentParameter(6, "Light", true);
            dialogContent.AddComponentParameter(7, "NoPadding", true);
            dialogContent.AddComponentParameter(8, "AutoFocus", true);
            dialogContent.AddComponentParameter(9, "BannerLocation", SignupFormLocation.TimedPopup);
            dialogContent.AddComponentParameter(10, "Reference", "Timed Popup");
            dialogContent.AddComponentParameter(11, "ScrollToContainer", false);
            // Passed through unchanged, so the opener decides what happens after a successful
            // signup.
            dialogContent.AddComponentParameter(12, "OnSubmitSuccess", OnSubmitSuccess);
            dialogContent.CloseComponent();
            dialogContent.CloseElement();
        }));
        builder.CloseComponent();
    }
}
