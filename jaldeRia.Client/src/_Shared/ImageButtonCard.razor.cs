/*
 * Renders a darkened, rounded ImageBackground whose overlay content is an anchor. The anchor
 * carries the optional link, click Action and target. Inside the anchor is either the caller's
 * ChildContent or a default centred stack. The default stack shows Title as a heading and
 * ActionText underneath. AllCenter decides whether spacers or an empty div are used to position
 * that text vertically.
 */
using jaldeRia.Shared.Utilities;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public class ImageButtonCard : IVG_ComponentBase
    {
        [Parameter] public required string Title { get; set; } = "";
        [Parameter] public required string ActionText { get; set; } = "";
        [Parameter] public string? Class { get; set; }

        /// <summary>
        /// Gets or sets the action to execute when an element is clicked. This is an Action for perf.
        /// Current usages of this component will just call a method. They don't need to await anything.
        /// Try to keep the code simple, we don't need to make things complex just because we can.
        /// </summary>
        [Parameter] public Action? OnClick { get; set; }

        [Parameter] public required string ImageUrl { get; set; }
        [Parameter] public string? LinkUrl { get; set; }
        [Parameter] public bool NewTab { get; set; }
        [Parameter] public int? Height { get; set; }
        [Parameter] public int? Width { get; set; }
        [Parameter] public bool AllCenter { get; set; }
        [Parameter] public required RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Darkening, rounded corners and the hover-zoom container classes are fixed here; only
            // the image URL and the optional size come from this card's parameters.
            builder.OpenComponent<ImageBackground>(0);
            builder.AddComponentParameter(1, "DarkenImage", true);
            builder.AddComponentParameter(2, "ImgSrc", ImageUrl);
            builder.AddComponentParameter(3, "Class", "rounded-lg");
            builder.AddComponentParameter(4, "Height", Height);
            builder.AddComponentParameter(5, "Width", Width);
            builder.AddComponentParameter(6, "ContainerClass", "hover-zoom image-button-card rounded-lg");
            // BuildLink becomes the ImageBackground's ChildContent, so the whole overlay area is
            // the anchor and receives clicks.
            builder.AddAttribute(7, "ChildContent", (RenderFragment)BuildLink);
            builder.CloseComponent();
        }

        private void BuildLink(RenderTreeBuilder builder)
        {
            builder.OpenElement(8, "a");
            builder.AddAttribute(9, "href", LinkUrl);
            // The Action is attached as the anchor's click handler alongside href, so a card can
            // navigate, run code, or both.
            builder.AddAttribute(10, "onclick", OnClick);
            builder.AddAttribute(11, "target", GetTarget());
            builder.AddAttribute(12, "class", "rounded-lg text-shadow " + Class);

            // The default stacked layout is used only when ChildContent is null; any supplied
            // content replaces the title and action text entirely.
            if (ChildContent != null)
            {
                builder.AddContent(13, ChildContent);
            }
            else
            {
                builder.OpenComponent<MudStack>(14);
                builder.AddComponentParameter(15, "AlignItems", (AlignItems?)AlignItems.Center);
                builder.AddComponentParameter(16, "Justify", (Justify?)Justify.SpaceAround);
                builder.AddComponentParameter(17, "Class", "px-5");
                // Full height lets SpaceAround spread the children across the whole card height.
                builder.AddComponentParameter(18, "Style", "height: 100%;");
                builder.AddAttribute(19, "ChildContent", (RenderFragment)BuildDefaultContent);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        private void BuildDefaultContent(RenderTreeBuilder builder)
        {
            // With AllCenter, spacers before and after the texts push them to the vertical middle;
            // otherwise an empty div takes the first slot of the SpaceAround layout, shifting the
            // texts lower.
            if (AllCenter)
            {
                builder.OpenComponent<MudSpacer>(20);
                builder.CloseComponent();
            }
            else
            {
                builder.AddMarkupContent(21, "<div></div>");
            }

            builder.OpenComponent<MudText>(22);
            builder.AddComponentParameter(23, "Typo", Typo.h4);
            builder.AddComponentParameter(24, "Class", "color-white");
            builder.AddComponentParameter(25, "Align", Align.Center);
            builder.AddAttribute(26, "ChildContent", (RenderFragment)(title =>
            {
                title.OpenElement(27, "strong");
                // Title goes through AsMarkupString rather than plain text content, so markup in
                // the title is rendered rather than shown literally.
                title.AddContent(28, Title.AsMarkupString());
                title.CloseElement();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(29, "\r\n\r\n                ");

            builder.OpenComponent<MudText>(30);
            builder.AddComponentParameter(31, "Typo", Typo.body2);
            builder.AddComponentParameter(32, "Class", "color-white");
            builder.AddComponentParameter(33, "Align", Align.Center);
            // ActionText is passed through AsMarkupString in the same way as Title.
            builder.AddAttribute(34, "ChildContent", (RenderFragment)(action => action.AddContent(35, ActionText.AsMarkupString())));
            builder.CloseComponent();

            if (AllCenter)
            {
                builder.OpenComponent<MudSpacer>(36);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Gives "" when there is no link, "_self" when NewTab is false, and "_blank" otherwise; a
        /// LinkUrl with NewTab true opens a new tab.
        /// </summary>
        private string GetTarget()
        {
            if (LinkUrl is null)
                return "";

            if (NewTab is false)
                return "_self";

            return "_blank";
        }
    }
}
