/*
 * Renders dialog content that shows one fluid image, with a title attribute set from ImgTagTitle.
 * The component receives the surrounding MudDialogInstance as a cascading parameter from the
 * dialog that hosts it.
 */
using System.Collections.Generic;
using MudBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components._Shared
{
    public class ImageDialog : IVG_ComponentBase
    {
        [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }

        [Parameter] public required string ImageSrc { get; set; }
        [Parameter] public required string ImgTagTitle { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddComponentParameter(1, "Class", "rounded-xl");
            builder.AddAttribute(2, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudImage>(3);
                content.AddComponentParameter(4, "Fluid", true);
                content.AddComponentParameter(5, "Src", ImageSrc);
                // The title reaches the rendered image element through UserAttributes, because
                // MudImage has no dedicated title parameter here.
                content.AddComponentParameter(6, "UserAttributes", new Dictionary<string, object> { ["title"] = ImgTagTitle });
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
