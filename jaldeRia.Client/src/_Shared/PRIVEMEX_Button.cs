/*
 * Subclasses MudButton but replaces its rendering: the subclass renders a separate inner MudButton
 * inside an ErrorBoundary. It passes that inner button the parameters returned by MudWrapperHelper
 * for this instance, so callers can use it like a MudButton.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using jaldeRia.Client.Components._Shared.BaseClasses;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class PRIVEMEX_Button : MudButton
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // An ErrorBoundary contains exceptions from the inner button, so they do not take down
            // the surrounding UI.
            builder.OpenComponent<ErrorBoundary>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudButton>(2);
                // Splatting the helper's dictionary forwards this instance's parameters to the
                // inner MudButton; parameters not in that dictionary do not reach the rendered
                // button.
                content.AddMultipleAttributes(3, GetParameterDictionary());
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private Dictionary<string, object> GetParameterDictionary()
        {
            return MudWrapperHelper.GetParameterDictionary(this);
        }
    }
}
