/*
 * Renders a clickable card that offers voter guides for other elections and opens them in a
 * dialog. The card shows an icon, a heading built from Title, and Message as HTML. The voter guide
 * comes from a cascading value and fills in the state name. On click it goes, with the Title, to
 * OtherVoterGuidesPopup.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.iVG_Icons;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner
{
    public class OtherVoterGuidesCard : BaseClasses.IVG_ComponentBase
    {
        /// <summary>
        /// Supplied by an ancestor cascading value. It is read for the state name while rendering
        /// and passed on to the popup on click.
        /// </summary>
        [CascadingParameter]
        private VoterGuideModel _voterGuide { get; set; } = default!;

        [Parameter]
        public required string Title { get; set; }

        [Parameter]
        public required string Message { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<InterestedInCard>(0);
            builder.AddComponentParameter(1, "Class", "hover-zoom");
            // Wrapped as an Action so InterestedInCard can invoke OnCardClick when the card is
            // clicked.
            builder.AddComponentParameter(2, "OnClick", new Action(OnCardClick));
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                cardBuilder.OpenComponent<OtherBookIcon>(4);
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<PageHeadingBanner>(6);
                // Replaces the [[statename]] tag in Title with the state's text, or "Presidential"
                // when the guide has no state. For example, "Other [[statename]] guides" becomes
                // "Other Presidential guides".
                cardBuilder.AddComponentParameter(7, "Title", ReplacementTags.Replace(Title, _voterGuide.USState?.Text ?? "Presidential", "[[statename]]"));
                cardBuilder.AddComponentParameter(8, "TitleTypography", Typo.h4);
                cardBuilder.CloseComponent();

                cardBuilder.OpenComponent<IVG_Text>(10);
                cardBuilder.AddComponentParameter(11, "Align", Align.Center);
                cardBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    // Message is rendered as markup, not escaped, so any HTML tags in it take
                    // effect.
                    textBuilder.AddContent(13, Message.AsMarkupString());
                }));
                cardBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void OnCardClick()
        {
            var parameters = new DialogParameters<OtherVoterGuidesPopup>();
            // The raw Title is passed on, and the popup does its own [[statename]] replacement.
            parameters.Add(x => x.Title, Title);
            parameters.Add(x => x.VoterGuide, _voterGuide);
            var maxWidth = MaxWidth.Medium;
            var options = new DialogOptions()
            {
                CloseButton = true,
                CloseOnEscapeKey = true,
                MaxWidth = maxWidth,
                FullWidth = true,
            };
            // The dialog title is empty because the popup renders its own heading inside the
            // content.
            DialogService.Show<OtherVoterGuidesPopup>("", parameters, options);
        }
    }
}
