/*
 * Renders a clickable card for the pre-election checklist that opens the checklist in a dialog.
 * The card's heading and message text come from the cascaded InterestedInBannerContent. The
 * UsState parameter is not used in the card itself and is only forwarded to
 * PreelectionChecklistPopup when the card is clicked.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.iVG_Icons;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner
{
    public class PreelectionChecklistCard : BaseClasses.IVG_ComponentBase
    {
        /// <summary>
        /// Must be provided by an ancestor cascading value. Rendering reads PreelectionTitle and
        /// PreelectionMessage from it.
        /// </summary>
        [CascadingParameter]
        private InterestedInBannerContent _contentsContext { get; set; } = default!;

        [Parameter]
        public required USStateModel UsState { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<InterestedInCard>(0);
            builder.AddComponentParameter(1, "Class", "hover-zoom");
            builder.AddComponentParameter(2, "OnClick", new Action(OnCardClick));
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                cardBuilder.OpenComponent<ChecklistIcon>(4);
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<PageHeadingBanner>(6);
                // Unlike the other-guides card, the title is used as is, with no [[statename]]
                // replacement.
                cardBuilder.AddComponentParameter(7, "Title", _contentsContext.PreelectionTitle);
                cardBuilder.AddComponentParameter(8, "TitleTypography", Typo.h4);
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<IVG_Text>(10);
                cardBuilder.AddComponentParameter(11, "Align", Align.Center);
                cardBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    // The message is rendered as markup, so HTML in the content text takes effect.
                    textBuilder.AddContent(13, _contentsContext.PreelectionMessage.AsMarkupString());
                }));
                cardBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void OnCardClick()
        {
            var parameters = new DialogParameters<PreelectionChecklistPopup>();
            // The state is the only dialog parameter. The popup relies on it to build the
            // checklist.
            parameters.Add(x => x.UsState, UsState);
            var maxWidth = MaxWidth.Medium;
            var options = new DialogOptions()
            {
                CloseButton = true,
                CloseOnEscapeKey = true,
                MaxWidth = maxWidth,
                FullWidth = true,
            };
            // An empty dialog title is passed. The content supplies all visible text.
            DialogService.Show<PreelectionChecklistPopup>("", parameters, options);
        }
    }
}
