/*
 * Shows or hides ChildContent depending on whether the voter's mrPartnerK equals "IVG", ignoring
 * case by upper-casing both sides. Show renders it only for partners other than "IVG", Hide
 * renders it only for "IVG", and a Visibility value other than these two renders nothing, because
 * the switch has no default branch.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared
{
    public class ToggleVisibilityWithPartner : IVG_ComponentBase
    {
        [Parameter]
        public required RenderFragment ChildContent { get; set; }

        [Parameter]
        public required Visibility Visibility { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var isDefaultPartner = AppState.Voter.mrPartnerK.ToUpper() == "IVG".ToUpper();

            switch (Visibility)
            {
                case Visibility.Show:
                    if (!isDefaultPartner)
                        builder.AddContent(1, ChildContent);
                    break;
                case Visibility.Hide:
                    if (isDefaultPartner)
                        builder.AddContent(0, ChildContent);
                    break;
            }
        }
    }
}
