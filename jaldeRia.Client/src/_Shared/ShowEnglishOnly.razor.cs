/*
 * Renders ChildContent only when the voter's mrCulture equals "en-US", ignoring case by lowering
 * both sides; for any other culture it renders nothing.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared
{
    public class ShowEnglishOnly : IVG_ComponentBase
    {
        [Parameter]
        public required RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (AppState.Voter.mrCulture.ToLower() == "en-US".ToLower())
            {
                builder.AddContent(0, ChildContent);
            }
        }
    }
}
