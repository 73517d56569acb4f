/*
 * Renders one leadership profile card at a fixed 395px height: a clickable photo, the person's
 * name and title, and a text button labelled by ReadBioText. Both the photo and the button call
 * HandleBioClick. That method opens a BioDialog through MudBlazor's dialog service and passes it
 * the whole Profile, so Bio is not rendered on the card itself.
 */
using MudBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage
{
    public class LeadershipProfile : ComponentBase
    {
        /// <summary>
        /// Immutable once created; every member is required at construction, and the same instance
        /// is handed unchanged to the dialog.
        /// </summary>
        public class ProfileInfo
        {
            public required string Name { get; init; }
            public required string Title { get; init; }
            public required string Bio { get; init; }
            public required string ImageSrc { get; init; }
        }

        [Parameter] public required ProfileInfo Profile { set; get; }
        [Parameter] public required string ReadBioText { set; get; }
        [Parameter] public required Color LinkColor { set; get; }
        /// <summary>
        /// Set by the framework through injection; default! only satisfies the nullable checker
        /// until then.
        /// </summary>
        [Inject] IDialogService DialogService { set; get; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            builder.AddComponentParameter(2, "Style", "max-height: 395px; height: 395px");
            builder.AddComponentParameter(3, "Spacing", 1);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenElement(5, "button");
                // Wrapping the image in a native button makes the photo itself open the bio, and
                // type button keeps it from submitting any enclosing form.
                stack.AddAttribute(6, "onclick", (Action)HandleBioClick);
                stack.AddAttribute(7, "type", "button");
                stack.OpenComponent<MudImage>(8);
                stack.AddComponentParameter(9, "Src", Profile.ImageSrc);
                stack.AddComponentParameter(10, "Fluid", true);
                stack.CloseComponent();
                stack.CloseElement();
                stack.AddMarkupContent(11, "\r\n    ");
                stack.OpenComponent<MudText>(12);
                stack.AddComponentParameter(13, "Typo", Typo.h5);
                stack.AddComponentParameter(14, "Align", Align.Center);
                stack.AddComponentParameter(15, "Style", "font-weight: bold");
                stack.AddAttribute(16, "ChildContent", (RenderFragment)(name =>
                {
                    name.AddContent(17, Profile.Name.AsMarkupString());
                }));
                stack.CloseComponent();
                stack.AddMarkupContent(18, "\r\n    ");
                stack.OpenComponent<MudText>(19);
                stack.AddComponentParameter(20, "Typo", Typo.subtitle2);
                stack.AddComponentParameter(21, "Align", Align.Center);
                stack.AddAttribute(22, "ChildContent", (RenderFragment)(title =>
                {
                    title.AddContent(23, Profile.Title.AsMarkupString());
                }));
                stack.CloseComponent();
                stack.AddMarkupContent(24, "\r\n\r\n    ");
                stack.OpenComponent<MudHidden>(25);
                // With Invert set, MudHidden shows its content only at the SmAndUp breakpoint. The
                // spacer therefore takes up free height in the fixed-height stack on wider screens
                // and is absent on extra-small ones.
                stack.AddComponentParameter(26, "Breakpoint", Breakpoint.SmAndUp);
                stack.AddComponentParameter(27, "Invert", true);
                stack.AddAttribute(28, "ChildContent", (RenderFragment)(hidden =>
                {
                    hidden.OpenComponent<MudSpacer>(29);
                    hidden.CloseComponent();
                }));
                stack.CloseComponent();
                stack.AddMarkupContent(30, "\r\n\r\n    ");
                stack.OpenComponent<MudButton>(31);
                stack.AddComponentParameter(32, "ButtonType", ButtonType.Button);
                // Wraps the same handler as the photo button so both entry points open an
                // identical dialog; the MouseEventArgs are ignored.
                stack.AddComponentParameter(33, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleBioClick));
                stack.AddComponentParameter(34, "Variant", Variant.Text);
                stack.AddComponentParameter(35, "Color", LinkColor);
                stack.AddComponentParameter(36, "Class", "leadership-profile-bio");
                stack.AddAttribute(37, "ChildContent", (RenderFragment)(button =>
                {
                    button.AddContent(38, ReadBioText.AsMarkupString());
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void HandleBioClick()
        {
            // The typed parameter sets BioDialog's Profile to this same ProfileInfo instance.
            var parameters = new DialogParameters<BioDialog>
            {
                { x => x.Profile, Profile }
            };
            // The dialog can be closed by its close button or the Escape key, and it may grow up
            // to the extra-large width.
            var options = new DialogOptions()
            {
                CloseButton = true,
                CloseOnEscapeKey = true,
                MaxWidth = MaxWidth.ExtraLarge

            };
            // The returned dialog reference is discarded, so nothing here waits for or reacts to
            // the dialog closing.
            DialogService.Show<BioDialog>("", parameters, options);
        }
    }
}
