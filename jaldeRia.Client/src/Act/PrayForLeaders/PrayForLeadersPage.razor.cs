/*
 * Renders the pray-for-leaders page, reachable at three routes. After a page title and a LogVisit
 * component given the PRAY_FOR_LEADERS key, FetchContent is asked for the content keyed
 * PrayForLeadersPageContent and, through its OkView template, hands the loaded object in as
 * pageContext. That object is cascaded to everything below and fills a hero banner, a heading, a
 * blurb, a Monday-to-Friday list of day and office labels, a responsively sized example image with
 * caption, a partner link, the sign-up form and a closing scripture with its reference. A donation
 * banner follows, independent of the fetched content.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.Act.PrayForLeaders;

/// <summary>
/// All three routes map to this same component, so the long path and the two shorter ones render
/// identical output; another alias needs only another Route attribute.
/// </summary>
[Route("/pray-for-leaders")]
[Route("/act/pfl")]
[Route("/pfl")]
public class PrayForLeadersPage : IVG_ComponentBase
{
    /// <summary>
    /// Emits the page in document order. The integer on each builder call is a fixed sequence
    /// number that Blazor's diff uses to match frames across renders, so numbers must stay literal
    /// and ascending; the nested lambdas use their own builder variables but continue one numbering
    /// for the whole method.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The browser title is a fixed string, not taken from the fetched content, so it is set
        // without waiting for FetchContent.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddContent(2, "priveMex - Pray for Leaders");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n\r\n");
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.LogVisit>(4);
        __builder.AddComponentParameter(5, "WebPageK", IVG.Data.Libs.DbEnums.WebPage.PRAY_FOR_LEADERS);
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        // ComponentK is a literal string that must match the key the content is stored under.
        // Everything that reads pageContext lives inside the OkView template, which receives the
        // loaded object as its argument.
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.FetchContent<PrayForLeadersPageContent>>(7);
        __builder.AddComponentParameter(8, "ComponentK", "PrayForLeadersPageContent");
        __builder.AddAttribute(9, "OkView", (Microsoft.AspNetCore.Components.RenderFragment<PrayForLeadersPageContent>)((pageContext) => (__builder2) => {
            // Cascading the content lets any descendant, including PrayForLeadersForm further
            // down, declare a cascading parameter of type PrayForLeadersPageContent and receive
            // this same object without an explicit parameter.
            __builder2.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<PrayForLeadersPageContent>>(10);
            __builder2.AddComponentParameter(11, "Value", pageContext);
            __builder2.AddComponentParameter(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // The hero image path is fixed in code, while the title and subtext come from the
                // fetched content.
                __builder3.OpenComponent<jaldeRia.Client.Components._Shared.SharedActHeroBanner>(13);
                __builder3.AddComponentParameter(14, "ImageSrc", "/images/act/PFL-Hero.jpg");
                __builder3.AddComponentParameter(15, "Title", pageContext.HeroTitle);
                __builder3.AddComponentParameter(16, "Subtext", pageContext.HeroBlurb);
                __builder3.AddComponentParameter(17, "HideSubtextOnSmall", true);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(18, "\r\n             ");
                __builder3.OpenComponent<MudBlazor.MudPaper>(19);
                __builder3.AddComponentParameter(20, "Class", "pa-8 ma-8");
                __builder3.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudStack>(22);
                    __builder4.AddComponentParameter(23, "Class", "pa-8");
                    __builder4.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.PageHeadingBanner>(25);
                        __builder5.AddComponentParameter(26, "TitleTypography", MudBlazor.Typo.h3);
                        __builder5.AddComponentParameter(27, "Title", pageContext.Subtitle);
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(28, "\r\n                     ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(29);
                        __builder5.AddComponentParameter(30, "Typo", MudBlazor.Typo.body1);
                        __builder5.AddComponentParameter(31, "Class", "reset-default");
                        __builder5.AddComponentParameter(32, "Align", MudBlazor.Align.Center);
                        __builder5.AddAttribute(33, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            // AddContent renders a MarkupString as raw HTML and a plain string as
                            // escaped text, so the return type of AsMarkupString decides whether
                            // tags stored in the content become markup; the same conversion is
                            // applied to every content field this page writes with AddContent.
                            __builder6.AddContent(34, pageContext.Blurb.AsMarkupString());
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(35, "\r\n                    ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(36);
                        __builder5.AddComponentParameter(37, "Align", MudBlazor.Align.Center);
                        __builder5.AddAttribute(38, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            // Five rows, Monday through Friday, each pair a day label wrapped in
                            // strong and em with its office text, and each row ends in a line
                            // break.
                            __builder6.OpenElement(39, "strong");
                            __builder6.OpenElement(40, "em");
                            __builder6.AddContent(41, pageContext.Monday.AsMarkupString());
                            // The no-break space keeps the label and the following office text
                            // from being split across lines at that point while still separating
                            // them visually.
                            __builder6.AddContent(42, "\u00A0");
                            __builder6.CloseElement();
                            __builder6.CloseElement();
                            __builder6.AddContent(43, " ");
                            __builder6.AddContent(44, pageContext.MondayOffice.AsMarkupString());
                            __builder6.AddMarkupContent(45, " <br>\r\n                        ");
                            __builder6.OpenElement(46, "strong");
                            __builder6.OpenElement(47, "em");
                            __builder6.AddContent(48, pageContext.Tuesday.AsMarkupString());
                            __builder6.AddContent(49, "\u00A0");
                            __builder6.CloseElement();
                            __builder6.CloseElement();
                            __builder6.AddContent(50, pageContext.TuesdayOffice.AsMarkupString());
                            __builder6.AddMarkupContent(51, "<br>\r\n                        ");
                            __builder6.OpenElement(52, "strong");
                            __builder6.OpenElement(53, "em");
                            __builder6.AddContent(54, pageContext.Wednesday.AsMarkupString());
                            __builder6.AddContent(55, "\u00A0");
                            __builder6.CloseElement();
                            __builder6.CloseElement();
                            __builder6.AddContent(56, pageContext.WednesdayOffice.AsMarkupString());
                            __builder6.AddMarkupContent(57, "<br>\r\n                        ");
                            __builder6.OpenElement(58, "strong");
                            __builder6.OpenElement(59, "em");
                            __builder6.AddContent(60, pageContext.Thursday.AsMarkupString());
                            __builder6.AddContent(61, "\u00A0");
                            __builder6.CloseElement();
                            __builder6.CloseElement();
                            __builder6.AddContent(62, pageContext.ThursdayOffice.AsMarkupString());
                            __builder6.AddMarkupContent(63, "<br>\r\n                        ");
                            __builder6.OpenElement(64, "strong");
                            __builder6.OpenElement(65, "em");
                            __builder6.AddContent(66, pageContext.Friday.AsMarkupString());
                            __builder6.AddContent(67, "\u00A0");
                            __builder6.CloseElement();
                            __builder6.CloseElement();
                            __builder6.AddContent(68, pageContext.FridayOffice.AsMarkupString());
                            __builder6.AddMarkupContent(69, "<br>");
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(70, "\r\n                    ");
                        // The div centers the example image and its caption as one block.
                        __builder5.OpenElement(71, "div");
                        __builder5.AddAttribute(72, "class", "mud-typography-align-center");
                        // With Invert set, MudHidden shows its content only at the given
                        // breakpoint instead of hiding it there. The three copies cover LgAndUp,
                        // Md and SmAndDown, which together span every breakpoint with no overlap,
                        // so exactly one image renders: a phone at Xs gets the third copy at 60%
                        // width, a medium screen the second at 50%, and a large desktop this one
                        // at 40%.
                        __builder5.OpenComponent<MudBlazor.MudHidden>(73);
                        __builder5.AddComponentParameter(74, "Breakpoint", MudBlazor.Breakpoint.LgAndUp);
                        __builder5.AddComponentParameter(75, "Invert", true);
                        __builder5.AddAttribute(76, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.OpenComponent<MudBlazor.MudImage>(77);
                            __builder6.AddComponentParameter(78, "Src", "/images/act/john-turner-prayer-card.jpg");
                            __builder6.AddComponentParameter(79, "Style", "width:40%");
                            __builder6.CloseComponent();
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(80, "\r\n                        ");
                        // Keep the breakpoints of the three copies contiguous when changing them,
                        // or some widths will show two images or none.
                        __builder5.OpenComponent<MudBlazor.MudHidden>(81);
                        __builder5.AddComponentParameter(82, "Breakpoint", MudBlazor.Breakpoint.Md);
                        __builder5.AddComponentParameter(83, "Invert", true);
                        __builder5.AddAttribute(84, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.OpenComponent<MudBlazor.MudImage>(85);
                            __builder6.AddComponentParameter(86, "Src", "/images/act/john-turner-prayer-card.jpg");
                            __builder6.AddComponentParameter(87, "Style", "width:50%");
                            __builder6.CloseComponent();
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(88, "\r\n                        ");
                        __builder5.OpenComponent<MudBlazor.MudHidden>(89);
                        __builder5.AddComponentParameter(90, "Breakpoint", MudBlazor.Breakpoint.SmAndDown);
                        __builder5.AddComponentParameter(91, "Invert", true);
                        __builder5.AddAttribute(92, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.OpenComponent<MudBlazor.MudImage>(93);
                            __builder6.AddComponentParameter(94, "Src", "/images/act/john-turner-prayer-card.jpg");
                            __builder6.AddComponentParameter(95, "Style", "width:60%");
                            __builder6.CloseComponent();
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(96, "\r\n                        ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(97);
                        // The caption's color, smaller font size and side margin are passed to
                        // IVG_Text as a style value rather than through a class.
                        __builder5.AddComponentParameter(98, "style", "color:#4b4b4b;font-size:80%;margin:0 1em;");
                        __builder5.AddAttribute(99, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.AddContent(100, pageContext.ExampleCaption.AsMarkupString());
                        }
                        ));
                        __builder5.CloseComponent();
                        // Closing the div here ends the centered block after the caption, so the
                        // partner link below is aligned by its own Align setting.
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(101, "\r\n                    ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(102);
                        __builder5.AddComponentParameter(103, "Align", MudBlazor.Align.Center);
                        __builder5.AddComponentParameter(104, "Class", "reset-default");
                        __builder5.AddAttribute(105, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            // LinkToPartner is content text, so any link it contains comes from
                            // the fetched content rather than from this component.
                            __builder6.AddContent(106, pageContext.LinkToPartner.AsMarkupString());
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(107, "\r\n                    ");
                        // The form receives no parameters here; because it sits inside the
                        // CascadingValue, a cascading parameter of type PrayForLeadersPageContent
                        // in it would receive pageContext.
                        __builder5.OpenComponent<jaldeRia.Client.Components.Act.PrayForLeaders.PrayForLeadersForm>(108);
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(109, "\r\n                    ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(110);
                        __builder5.AddComponentParameter(111, "Typo", MudBlazor.Typo.h5);
                        __builder5.AddComponentParameter(112, "Align", MudBlazor.Align.Center);
                        __builder5.AddAttribute(113, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            // Scripture text is centered at h5 size while the reference below is
                            // right-aligned, placing the citation under the end of the passage.
                            __builder6.AddContent(114, pageContext.ScriptureText.AsMarkupString());
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(115, "\r\n                    ");
                        __builder5.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(116);
                        __builder5.AddComponentParameter(117, "Align", MudBlazor.Align.Right);
                        __builder5.AddAttribute(118, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.AddContent(119, pageContext.ScritureReference.AsMarkupString());
                        }
                        ));
                        __builder5.CloseComponent();
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // Closing FetchContent here leaves the donation banner outside the OkView template, so
        // this component emits it directly and it does not read pageContext.
        __builder.CloseComponent();
        __builder.AddMarkupContent(120, "\r\n\r\n");
        __builder.OpenComponent<jaldeRia.Client.Components._Shared.DonateBanner.DonateBanner>(121);
        __builder.CloseComponent();
    }
}
