/*
 * Renders a rating card with the grade image, the grade's localized meaning, and an information
 * icon whose tooltip shows the longer description. A disclaimer banner can optionally appear
 * below. Flat switches off the elevation and white background. DisplayJudicialRating switches both
 * the meaning and the tooltip to their judicial variants together. The disclaimer text comes from
 * the cascaded CandidateProfileContent and falls back to an empty string when that content or its
 * property is missing.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.CandidateProfile;

namespace jaldeRia.Client.Components.VoterGuide.Candidate
{
	public class CandidateRatingCard : IVG_ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<MudBlazor.MudStack>(0);
			// For example, Flat false gives "pa-4 mud-elevation-5 bg-color-white", and Flat true
			// gives "pa-4 ", which keeps only the padding.
			__builder.AddComponentParameter(1, "Class", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("pa-4 " + (!Flat ? "mud-elevation-5 bg-color-white" : "")));
			__builder.AddComponentParameter(2, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.AlignItems>>(new global::System.Nullable<global::MudBlazor.AlignItems>(global::MudBlazor.AlignItems.Center)));
			__builder.AddComponentParameter(3, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.Justify>>(new global::System.Nullable<global::MudBlazor.Justify>(global::MudBlazor.Justify.Center)));
			__builder.AddComponentParameter(4, "Style", (object)"height: 100%;");
			__builder.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
			{
				__builder2.OpenComponent<global::MudBlazor.MudImage>(6);
				// Fluid lets the grade image scale to the card width instead of using its own
				// size.
				__builder2.AddComponentParameter(7, "Fluid", (object)true);
				__builder2.AddComponentParameter(8, "Src", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(RatingUrl()));
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(9, "\r\n     ");
				__builder2.OpenComponent<global::MudBlazor.MudStack>(10);
				__builder2.AddComponentParameter(11, "Row", (object)true);
				__builder2.AddComponentParameter(12, "AlignItems", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.AlignItems>>(new global::System.Nullable<global::MudBlazor.AlignItems>(global::MudBlazor.AlignItems.Center)));
				__builder2.AddComponentParameter(13, "Justify", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::MudBlazor.Justify>>(new global::System.Nullable<global::MudBlazor.Justify>(global::MudBlazor.Justify.Center)));
				__builder2.AddAttribute(14, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
				{
					__builder3.OpenComponent<global::jaldeRia.Client.Components._Shared.IVG_Text>(15);
					__builder3.AddComponentParameter(16, "Typo", (object)global::MudBlazor.Typo.body1);
					__builder3.AddAttribute(17, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
					{
						// The meaning is chosen by GetMeaning and added as markup, so the
						// localized text can carry formatting.
						__builder4.AddContent(18, global::jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(GetMeaning()));
					}));
					__builder3.CloseComponent();
					__builder3.AddMarkupContent(19, "\r\n\r\n        ");
					// The tooltip opens to the right with an arrow. The 19-pixel information icon
					// inside it is the hover target.
					__builder3.OpenComponent<global::MudBlazor.MudTooltip>(20);
					__builder3.AddComponentParameter(21, "Arrow", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
					__builder3.AddComponentParameter(22, "Placement", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Placement>(global::MudBlazor.Placement.Right));
					__builder3.AddComponentParameter(23, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Color>(global::MudBlazor.Color.Primary));
					__builder3.AddAttribute(24, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
					{
						__builder4.OpenComponent<global::MudBlazor.MudImage>(25);
						__builder4.AddComponentParameter(26, "Width", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<int>>(new global::System.Nullable<int>(19)));
						__builder4.AddComponentParameter(27, "Src", (object)"/images/icons/InformationIcon.svg");
						__builder4.CloseComponent();
					}));
					// The tooltip body holds the longer description, taken from the same
					// judicial-or-regular variant as the meaning beside it.
					__builder3.AddAttribute(28, "TooltipContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
					{
						__builder4.OpenComponent<global::MudBlazor.MudText>(29);
						__builder4.AddComponentParameter(30, "Typo", (object)global::MudBlazor.Typo.body2);
						__builder4.AddAttribute(31, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) =>
						{
							__builder5.AddContent(32, global::jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(GetDescription()));
						}));
						__builder4.CloseComponent();
					}));
					__builder3.CloseComponent();
				}));
				__builder2.CloseComponent();
				// ShowDisclaimer defaults to false, so the banner appears only when the parent
				// asks for it.
				if (ShowDisclaimer)
				{
					__builder2.OpenElement(33, "div");
					__builder2.AddAttribute(34, "class", "pa-8");
					__builder2.OpenComponent<global::jaldeRia.Client.Components._Shared.DisclaimerBanner>(35);
					// GetDisclaimer never returns null, so when the content is missing the banner
					// still renders, just with empty text.
					__builder2.AddComponentParameter(36, "Text", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetDisclaimer()));
					__builder2.AddComponentParameter(37, "BackgroundColor", (object)"white");
					__builder2.CloseComponent();
					__builder2.CloseElement();
				}
			}));
			__builder.CloseComponent();
		}

		[global::Microsoft.AspNetCore.Components.CascadingParameter]
		private CandidateProfileContent _content { get; set; } = default!;

		[global::Microsoft.AspNetCore.Components.Parameter]
		public required bool Flat { get; set; }

		/// <summary>
		/// Grade supplies the key used in the image path and all four localized texts, and it is
		/// read on every render.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.Parameter]
		public required CandidateGradeModel Grade { get; set; }

		[global::Microsoft.AspNetCore.Components.Parameter]
		public bool ShowDisclaimer { get; set; }

		/// <summary>
		/// The value is nullable, but only an exact true selects the judicial texts; both null and
		/// false give the regular ones.
		/// </summary>
		[global::Microsoft.AspNetCore.Components.Parameter]
		public bool? DisplayJudicialRating { get; set; } = false;

		/// <summary>
		/// For example, a GradeK of 3 yields "/images/ratings/Grade_3.svg", so an image file must
		/// exist for each grade key used.
		/// </summary>
		private string RatingUrl() => $"/images/ratings/Grade_{Grade.GradeK}.svg";

		private string GetDisclaimer()
		{
			// The null-conditional operator covers a missing cascade, and the coalesce covers a
			// null property; either case gives an empty string.
			return _content?.DisclaimerNewInformation ?? string.Empty;
		}

		private string GetMeaning()
		{
			// The culture from AppState picks the language, and the judicial flag picks which pair
			// of texts the grade model returns.
			return DisplayJudicialRating == true ? Grade.JudicialMeaning(AppState.MrCulture) : Grade.Meaning(AppState.MrCulture);
		}
		private string GetDescription()
		{
			// This mirrors GetMeaning's condition so that the label and the tooltip always come
			// from the same variant.
			return DisplayJudicialRating == true ? Grade.JudicialDescription(AppState.MrCulture) : Grade.Description(AppState.MrCulture);
		}
	}
}
