/*
 * Renders a responsive banner of five link cards for the get-involved area, using titles taken
 * from a GetInvolvedContent object. BuildRenderTree wraps everything in FetchContent, keyed by the
 * string "GetInvolvedContent", and passes it an OkView template. The GetInvolvedContent that
 * FetchContent passes into that template becomes pageContext and supplies every card title plus
 * the shared LearnMoreText action label. The template holds three copies of the same card set,
 * each inside an inverted MudHidden, so only one copy matches a given screen breakpoint. The
 * copies differ in grid spacing, in nesting and in whether the prayer card sits under
 * InProgressOverlay, so any change to a card's text, image or link must be repeated in all three.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.GetInvolved;

/// <summary>
/// Declares no parameters or state of its own. The banner depends only on the content object handed
/// to the template at render time, so a parent cannot change the cards through this class.
/// </summary>
public class GetInvolvedActPageBanner : IVG_ComponentBase
{
	/// <summary>
	/// Builds the tree by hand, so every Open call must be matched by a Close call on the same
	/// builder before the enclosing fragment returns. The first integer argument of each call is
	/// the sequence number Blazor uses to match frames between renders. These numbers rise in
	/// source order and are unique within this method. Reusing or reordering them during an edit
	/// would make the diff pair unrelated frames.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		// FetchContent is generic and is closed here over GetInvolvedContent, so the OkView
		// template below must be typed RenderFragment<GetInvolvedContent>. Changing the content
		// type means changing both places.
		__builder.OpenComponent<jaldeRia.Client.Components._Shared.FetchContent<jaldeRia.Client.Components._Shared.GetInvolved.GetInvolvedContent>>(0);
		// ComponentK is set to a literal equal to the content type's name. How that value is used
		// is decided inside FetchContent.
		__builder.AddComponentParameter(1, "ComponentK", (object?)"GetInvolvedContent");
		// FetchContent invokes this template with a GetInvolvedContent as pageContext and gets
		// back a fragment that writes into __builder2. Every read of pageContext uses ?., so a
		// null context gives null titles and action texts instead of throwing here.
		__builder.AddAttribute(2, "OkView", ((Microsoft.AspNetCore.Components.RenderFragment<jaldeRia.Client.Components._Shared.GetInvolved.GetInvolvedContent>)((pageContext) => (__builder2) => {
			// First layout copy. With Invert true, MudHidden shows its content only while the
			// current breakpoint lies in LgAndUp (large and wider) rather than hiding it there.
			__builder2.OpenComponent<global::MudBlazor.MudHidden>(3);
			__builder2.AddComponentParameter(4, "Breakpoint", (object?)global::MudBlazor.Breakpoint.LgAndUp);
			__builder2.AddComponentParameter(5, "Invert", (object?)true);
			__builder2.AddAttribute(6, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
				// This outer grid, with spacing 4, centres two MudItems. The first holds a nested
				// grid with the panelist, neighborhood and church cards; the second holds a nested
				// grid with the partner and prayer cards. On wide screens the cards therefore
				// appear as two centred groups.
				__builder3.OpenComponent<global::MudBlazor.MudGrid>(7);
				__builder3.AddComponentParameter(8, "Spacing", (object?)4);
				__builder3.AddComponentParameter(9, "Justify", (object?)global::MudBlazor.Justify.Center);
				__builder3.AddAttribute(10, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
				{
					__builder4.OpenComponent<global::MudBlazor.MudItem>(11);
					__builder4.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
						__builder5.OpenComponent<global::MudBlazor.MudGrid>(13);
						__builder5.AddComponentParameter(14, "Spacing", (object?)4);
						__builder5.AddAttribute(15, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
							// Only the panelist card in this first group is wrapped in
							// ShowEnglishOnly. Whether it appears depends on that component, while
							// the neighborhood and church cards beside it are emitted
							// unconditionally in this layout.
							__builder6.OpenComponent<jaldeRia.Client.Components._Shared.ShowEnglishOnly>(16);
							__builder6.AddAttribute(17, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<global::MudBlazor.MudItem>(18);
								__builder7.AddAttribute(19, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(20);
									// Each card takes its Title from its own pageContext property
									// but its ActionText from the single LearnMoreText property,
									// so all cards share one action label. ImageUrl and LinkUrl
									// are fixed root-relative paths written out literally.
									__builder8.AddComponentParameter(21, "Title", (object?)pageContext?.BecomePanelistTitle);
									__builder8.AddComponentParameter(22, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder8.AddComponentParameter(23, "ImageUrl", (object?)"/images/act/BecomePanelist.png");
									__builder8.AddComponentParameter(24, "LinkUrl", (object?)"/become-panelist");
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
							// This markup is only whitespace between sibling items. It adds a text
							// node with its own sequence number but no element.
							__builder6.AddMarkupContent(25, "\r\n                        ");
							__builder6.OpenComponent<global::MudBlazor.MudItem>(26);
							__builder6.AddAttribute(27, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(28);
								__builder7.AddComponentParameter(29, "Title", (object?)pageContext?.NeighborhoodOutreachTitle);
								__builder7.AddComponentParameter(30, "ActionText", (object?)pageContext?.LearnMoreText);
								__builder7.AddComponentParameter(31, "ImageUrl", (object?)"/images/act/NeighborhoodOutreach.png");
								__builder7.AddComponentParameter(32, "LinkUrl", (object?)"/neighborhood-outreach");
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
							__builder6.AddMarkupContent(33, "\r\n                        ");
							__builder6.OpenComponent<global::MudBlazor.MudItem>(34);
							__builder6.AddAttribute(35, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(36);
								__builder7.AddComponentParameter(37, "Title", (object?)pageContext?.ChurchOutreachTitle);
								__builder7.AddComponentParameter(38, "ActionText", (object?)pageContext?.LearnMoreText);
								__builder7.AddComponentParameter(39, "ImageUrl", (object?)"/images/act/ChurchOutreach.png");
								__builder7.AddComponentParameter(40, "LinkUrl", (object?)"/church-outreach");
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
					}));
					__builder4.CloseComponent();
					__builder4.AddMarkupContent(41, "\r\n                ");
					// The second group, with the partner and prayer cards, is wrapped as a whole
					// in ShowEnglishOnly, so it appears or disappears as one unit. In this wide
					// layout the prayer card has no InProgressOverlay, unlike the medium and small
					// layouts.
					__builder4.OpenComponent<jaldeRia.Client.Components._Shared.ShowEnglishOnly>(42);
					__builder4.AddAttribute(43, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
					{
						__builder5.OpenComponent<global::MudBlazor.MudItem>(44);
						__builder5.AddAttribute(45, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
							__builder6.OpenComponent<global::MudBlazor.MudGrid>(46);
							__builder6.AddComponentParameter(47, "Spacing", (object?)4);
							__builder6.AddAttribute(48, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<global::MudBlazor.MudItem>(49);
								__builder7.AddAttribute(50, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(51);
									__builder8.AddComponentParameter(52, "Title", (object?)pageContext?.BecomePartnerTitle);
									__builder8.AddComponentParameter(53, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder8.AddComponentParameter(54, "ImageUrl", (object?)"/images/act/BecomePartner.png");
									// The partner link sits under /act/, while the other four
									// links are top-level paths. Each route is repeated literally
									// in every copy, so a route change has to be made at each
									// occurrence.
									__builder8.AddComponentParameter(55, "LinkUrl", (object?)"/act/partner-application");
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
								__builder7.AddMarkupContent(56, "\r\n                            ");
								__builder7.OpenComponent<global::MudBlazor.MudItem>(57);
								__builder7.AddAttribute(58, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(59);
									__builder8.AddComponentParameter(60, "Title", (object?)pageContext?.PrayForLeadersTitle);
									__builder8.AddComponentParameter(61, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder8.AddComponentParameter(62, "ImageUrl", (object?)"/images/act/PrayForLeaders.png");
									__builder8.AddComponentParameter(63, "LinkUrl", (object?)"/pray-for-leaders");
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
					}));
					__builder4.CloseComponent();
				}));
				__builder3.CloseComponent();
			}));
			__builder2.CloseComponent();
			// Second layout copy. Breakpoint.Md with Invert true renders only at the medium
			// breakpoint, which lies between the SmAndDown and LgAndUp ranges of the other copies.
			// At any one breakpoint exactly one copy therefore matches.
			__builder2.AddMarkupContent(64, "\r\n\r\n        ");
			__builder2.OpenComponent<global::MudBlazor.MudHidden>(65);
			__builder2.AddComponentParameter(66, "Breakpoint", (object?)global::MudBlazor.Breakpoint.Md);
			__builder2.AddComponentParameter(67, "Invert", (object?)true);
			__builder2.AddAttribute(68, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
				// Same structure as the wide layout, with two centred MudItems each holding a
				// nested grid. Here the outer grid and both inner grids use spacing 2 instead of
				// 4.
				__builder3.OpenComponent<global::MudBlazor.MudGrid>(69);
				__builder3.AddComponentParameter(70, "Spacing", (object?)2);
				__builder3.AddComponentParameter(71, "Justify", (object?)global::MudBlazor.Justify.Center);
				__builder3.AddAttribute(72, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
				{
					__builder4.OpenComponent<global::MudBlazor.MudItem>(73);
					__builder4.AddAttribute(74, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
						__builder5.OpenComponent<global::MudBlazor.MudGrid>(75);
						__builder5.AddComponentParameter(76, "Spacing", (object?)2);
						__builder5.AddAttribute(77, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
							// As in the wide layout, only the panelist card of the first group is
							// wrapped in ShowEnglishOnly.
							__builder6.OpenComponent<jaldeRia.Client.Components._Shared.ShowEnglishOnly>(78);
							__builder6.AddAttribute(79, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<global::MudBlazor.MudItem>(80);
								__builder7.AddAttribute(81, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(82);
									__builder8.AddComponentParameter(83, "Title", (object?)pageContext?.BecomePanelistTitle);
									__builder8.AddComponentParameter(84, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder8.AddComponentParameter(85, "ImageUrl", (object?)"/images/act/BecomePanelist.png");
									__builder8.AddComponentParameter(86, "LinkUrl", (object?)"/become-panelist");
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
							__builder6.AddMarkupContent(87, "\r\n                        ");
							__builder6.OpenComponent<global::MudBlazor.MudItem>(88);
							__builder6.AddAttribute(89, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(90);
								__builder7.AddComponentParameter(91, "Title", (object?)pageContext?.NeighborhoodOutreachTitle);
								__builder7.AddComponentParameter(92, "ActionText", (object?)pageContext?.LearnMoreText);
								__builder7.AddComponentParameter(93, "ImageUrl", (object?)"/images/act/NeighborhoodOutreach.png");
								__builder7.AddComponentParameter(94, "LinkUrl", (object?)"/neighborhood-outreach");
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
							__builder6.AddMarkupContent(95, "\r\n                        ");
							__builder6.OpenComponent<global::MudBlazor.MudItem>(96);
							__builder6.AddAttribute(97, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(98);
								__builder7.AddComponentParameter(99, "Title", (object?)pageContext?.ChurchOutreachTitle);
								__builder7.AddComponentParameter(100, "ActionText", (object?)pageContext?.LearnMoreText);
								__builder7.AddComponentParameter(101, "ImageUrl", (object?)"/images/act/ChurchOutreach.png");
								__builder7.AddComponentParameter(102, "LinkUrl", (object?)"/church-outreach");
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
					}));
					__builder4.CloseComponent();
					__builder4.AddMarkupContent(103, "\r\n                ");
					// The partner and prayer group is again wrapped as one unit. It differs from
					// the wide layout only by the overlay around the prayer card below.
					__builder4.OpenComponent<jaldeRia.Client.Components._Shared.ShowEnglishOnly>(104);
					__builder4.AddAttribute(105, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
					{
						__builder5.OpenComponent<global::MudBlazor.MudItem>(106);
						__builder5.AddAttribute(107, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
							__builder6.OpenComponent<global::MudBlazor.MudGrid>(108);
							__builder6.AddComponentParameter(109, "Spacing", (object?)2);
							__builder6.AddAttribute(110, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<global::MudBlazor.MudItem>(111);
								__builder7.AddAttribute(112, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(113);
									__builder8.AddComponentParameter(114, "Title", (object?)pageContext?.BecomePartnerTitle);
									__builder8.AddComponentParameter(115, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder8.AddComponentParameter(116, "ImageUrl", (object?)"/images/act/BecomePartner.png");
									__builder8.AddComponentParameter(117, "LinkUrl", (object?)"/act/partner-application");
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
								__builder7.AddMarkupContent(118, "\r\n                            ");
								__builder7.OpenComponent<global::MudBlazor.MudItem>(119);
								__builder7.AddAttribute(120, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									// Here the prayer card is passed as the ChildContent of
									// InProgressOverlay with the rounded-lg class. What actually
									// appears for this card depends on how InProgressOverlay
									// renders its content.
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.InProgressOverlay>(121);
									__builder8.AddComponentParameter(122, "Class", (object?)"rounded-lg");
									__builder8.AddAttribute(123, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder9) =>
								{
									__builder9.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(124);
									__builder9.AddComponentParameter(125, "Title", (object?)pageContext?.PrayForLeadersTitle);
									__builder9.AddComponentParameter(126, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder9.AddComponentParameter(127, "ImageUrl", (object?)"/images/act/PrayForLeaders.png");
									__builder9.AddComponentParameter(128, "LinkUrl", (object?)"/pray-for-leaders");
									__builder9.CloseComponent();
								}));
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
					}));
					__builder4.CloseComponent();
				}));
				__builder3.CloseComponent();
			}));
			__builder2.CloseComponent();
			__builder2.AddMarkupContent(129, "\r\n\r\n        ");
			// Third layout copy. SmAndDown with Invert true renders only on the extra-small and
			// small breakpoints.
			__builder2.OpenComponent<global::MudBlazor.MudHidden>(130);
			__builder2.AddComponentParameter(131, "Breakpoint", (object?)global::MudBlazor.Breakpoint.SmAndDown);
			__builder2.AddComponentParameter(132, "Invert", (object?)true);
			__builder2.AddAttribute(133, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
				// Unlike the other two copies, this one puts the grid inside a MudContainer and
				// uses a single grid, spacing 3, whose children are the card items themselves.
				// There is no per-group MudItem or nested grid, so all five cards sit in one flow.
				__builder3.OpenComponent<global::MudBlazor.MudContainer>(134);
				__builder3.AddAttribute(135, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
					__builder4.OpenComponent<global::MudBlazor.MudGrid>(136);
					__builder4.AddComponentParameter(137, "Spacing", (object?)3);
					__builder4.AddComponentParameter(138, "Justify", (object?)global::MudBlazor.Justify.Center);
					__builder4.AddAttribute(139, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
						// The panelist card's MudItem sits inside the ShowEnglishOnly wrapper, so
						// if the wrapper renders nothing, no empty item is left in the grid.
						__builder5.OpenComponent<jaldeRia.Client.Components._Shared.ShowEnglishOnly>(140);
						__builder5.AddAttribute(141, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
							__builder6.OpenComponent<global::MudBlazor.MudItem>(142);
							__builder6.AddAttribute(143, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(144);
								__builder7.AddComponentParameter(145, "Title", (object?)pageContext?.BecomePanelistTitle);
								__builder7.AddComponentParameter(146, "ActionText", (object?)pageContext?.LearnMoreText);
								__builder7.AddComponentParameter(147, "ImageUrl", (object?)"/images/act/BecomePanelist.png");
								__builder7.AddComponentParameter(148, "LinkUrl", (object?)"/become-panelist");
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
						__builder5.AddMarkupContent(149, "\r\n                    ");
						__builder5.OpenComponent<global::MudBlazor.MudItem>(150);
						__builder5.AddAttribute(151, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) =>
						{
							__builder6.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(152);
							__builder6.AddComponentParameter(153, "Title", (object?)pageContext?.NeighborhoodOutreachTitle);
							__builder6.AddComponentParameter(154, "ActionText", (object?)pageContext?.LearnMoreText);
							__builder6.AddComponentParameter(155, "ImageUrl", (object?)"/images/act/NeighborhoodOutreach.png");
							__builder6.AddComponentParameter(156, "LinkUrl", (object?)"/neighborhood-outreach");
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
						__builder5.AddMarkupContent(157, "\r\n                    ");
						__builder5.OpenComponent<global::MudBlazor.MudItem>(158);
						__builder5.AddAttribute(159, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) =>
						{
							__builder6.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(160);
							__builder6.AddComponentParameter(161, "Title", (object?)pageContext?.ChurchOutreachTitle);
							__builder6.AddComponentParameter(162, "ActionText", (object?)pageContext?.LearnMoreText);
							__builder6.AddComponentParameter(163, "ImageUrl", (object?)"/images/act/ChurchOutreach.png");
							__builder6.AddComponentParameter(164, "LinkUrl", (object?)"/church-outreach");
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
						__builder5.AddMarkupContent(165, "\r\n                    ");
						// The partner and prayer MudItems share one ShowEnglishOnly but remain
						// direct grid items rather than a nested grid. This keeps them in the same
						// flow as the three cards before them.
						__builder5.OpenComponent<jaldeRia.Client.Components._Shared.ShowEnglishOnly>(166);
						__builder5.AddAttribute(167, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
							__builder6.OpenComponent<global::MudBlazor.MudItem>(168);
							__builder6.AddAttribute(169, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(170);
								__builder7.AddComponentParameter(171, "Title", (object?)pageContext?.BecomePartnerTitle);
								__builder7.AddComponentParameter(172, "ActionText", (object?)pageContext?.LearnMoreText);
								__builder7.AddComponentParameter(173, "ImageUrl", (object?)"/images/act/BecomePartner.png");
								__builder7.AddComponentParameter(174, "LinkUrl", (object?)"/act/partner-application");
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
							__builder6.AddMarkupContent(175, "\r\n                        ");
							__builder6.OpenComponent<global::MudBlazor.MudItem>(176);
							__builder6.AddAttribute(177, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
							{
								// As in the medium layout, the prayer card is the overlay's
								// ChildContent with rounded-lg. Edit both places together to keep
								// the overlay the same across the two layouts.
								__builder7.OpenComponent<jaldeRia.Client.Components._Shared.InProgressOverlay>(178);
								__builder7.AddComponentParameter(179, "Class", (object?)"rounded-lg");
								__builder7.AddAttribute(180, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder8) =>
								{
									__builder8.OpenComponent<jaldeRia.Client.Components._Shared.ImageButtonCard>(181);
									__builder8.AddComponentParameter(182, "Title", (object?)pageContext?.PrayForLeadersTitle);
									__builder8.AddComponentParameter(183, "ActionText", (object?)pageContext?.LearnMoreText);
									__builder8.AddComponentParameter(184, "ImageUrl", (object?)"/images/act/PrayForLeaders.png");
									__builder8.AddComponentParameter(185, "LinkUrl", (object?)"/pray-for-leaders");
									__builder8.CloseComponent();
								}));
								__builder7.CloseComponent();
							}));
							__builder6.CloseComponent();
						}));
						__builder5.CloseComponent();
					}));
					__builder4.CloseComponent();
				}));
				__builder3.CloseComponent();
			}));
			// Closes the third MudHidden, the last frame of the template. The OkView fragment
			// therefore emits three MudHidden blocks separated by whitespace markup.
			__builder2.CloseComponent();
		})));
		// Closes the FetchContent opened at the start. It is the only top-level frame this
		// component renders, so all of its output passes through FetchContent and the OkView
		// template.
		__builder.CloseComponent();
	}
}
