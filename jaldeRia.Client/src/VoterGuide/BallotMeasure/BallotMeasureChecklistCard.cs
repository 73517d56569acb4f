/*
 * Renders a card that shows, for one ballot measure, whether it has arguments, endorsements,
 * financial data and other information. Each of the four rows pairs a status icon with label text:
 * GetIconSvg picks the icon from a flag on the cascaded measure record, and the label comes from
 * the cascaded page content. A fifth, full-width row holds the fixed "View ballot measure details"
 * text. Both inputs arrive as cascading parameters from an ancestor component, so the card holds
 * no state of its own. OnClick turns the measure's keys into a route through PageRoute and
 * navigates there.
 */
#pragma warning disable CS8618

using IVG.Data.Models;
using IVG.Data.Records.Base;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.BallotMeasure;

public class BallotMeasureChecklistCard : IVG_ComponentBase
{
    /// <summary>
    /// The four kinds of information the card reports on; GetIconSvg maps each member to one
    /// boolean flag on the measure record.
    /// </summary>
    private enum checkListType
    {
        /// <summary>
        /// Maps to HaveEndorsements and is drawn as the second row, even though it is declared
        /// first here.
        /// </summary>
        Endorsements,
        Arguments,
        FinancialData,
        OtherInformation
    }

    /// <summary>
    /// Supplies the four label strings. Unlike the measure, it is read during render without a null
    /// check, so the card throws a NullReferenceException if no ancestor cascades a
    /// VoterGuidePageContent.
    /// </summary>
    [CascadingParameter] private VoterGuidePageContent _pageContent { get; set; }
    /// <summary>
    /// May be null while rendering; GetIconSvg then shows the grey cross for every row. OnClick
    /// does not check it and would throw.
    /// </summary>
    [CascadingParameter] private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }

    /// <summary>
    /// Builds a MudContainer holding a MudGrid with five MudItems, in the order Arguments,
    /// Endorsements, FinancialData, OtherInformation and then the details text. The row order comes
    /// from this method, not from the enum. The integer sequence numbers, 0 to 74, let Blazor match
    /// frames between renders, so each must stay unique and unchanged within this method. A new row
    /// needs its own fresh numbers.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudContainer>(0);
        // "hover-zoom" and the background and elevation classes give the card its look. d-flex
        // with align-center and justify-center centres the grid inside the container.
        __builder.AddComponentParameter(1, "Class", (object)"bg-color-white py-5 px-8 mud-elevation-5 d-flex align-center justify-center hover-zoom");
        // A 100% height makes the card fill the height of its parent, so cards placed side by side
        // line up.
        __builder.AddComponentParameter(2, "Style", (object)"height: 100%;");
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<MudBlazor.MudGrid>(4);
            __builder2.AddAttribute(5, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<MudBlazor.MudItem>(6);
                // With MudBlazor's 12-column grid, xs=12 gives each row the full width on small
                // screens, and lg=6 below gives it half the width on large screens. The four rows
                // then lay out as a 2×2 block.
                __builder3.AddComponentParameter(7, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                __builder3.AddComponentParameter(8, "lg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(6));
                // d-flex with align-center keeps the icon and its label on one line and centres
                // them vertically.
                __builder3.AddComponentParameter(9, "Class", (object)"d-flex align-center");
                __builder3.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudIcon>(11);
                    // The icon is passed as raw inline SVG markup, not as a named icon. It is
                    // therefore whatever string GetIconSvg returns for this row.
                    __builder4.AddComponentParameter(12, "Icon", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GetIconSvg(checkListType.Arguments)));
                    __builder4.AddComponentParameter(13, "Class", (object)"mr-3");
                    // A fixed 30px square keeps all four icons the same size, whatever the SVG's
                    // own viewBox is.
                    __builder4.AddComponentParameter(14, "Style", (object)"width: 30px; height: 30px;");
                    __builder4.CloseComponent();
                    // This whitespace between the icon and the text is emitted as literal markup,
                    // so removing it may change the spacing between them.
                    __builder4.AddMarkupContent(15, "\r\n                ");
                    __builder4.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(16);
                    __builder4.AddComponentParameter(17, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.body2));
                    __builder4.AddAttribute(18, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // The label is passed through AsMarkupString before it is added as
                        // content. The page content value is therefore treated as markup rather
                        // than as plain text.
                        __builder5.AddContent(19, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_pageContent.Arguments));
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(20, "\r\n            ");
                __builder3.OpenComponent<MudBlazor.MudItem>(21);
                __builder3.AddComponentParameter(22, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                __builder3.AddComponentParameter(23, "lg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(6));
                __builder3.AddComponentParameter(24, "Class", (object)"d-flex align-center");
                __builder3.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudIcon>(26);
                    // The second grid cell reports endorsements, using the same icon and label
                    // pattern as the arguments row above.
                    __builder4.AddComponentParameter(27, "Icon", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GetIconSvg(checkListType.Endorsements)));
                    __builder4.AddComponentParameter(28, "Class", (object)"mr-3");
                    __builder4.AddComponentParameter(29, "Style", (object)"width: 30px; height: 30px;");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(30, "\r\n                ");
                    __builder4.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(31);
                    __builder4.AddComponentParameter(32, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.body2));
                    __builder4.AddAttribute(33, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // The text comes from the Endorsements string of the page content, not
                        // from the measure record.
                        __builder5.AddContent(34, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_pageContent.Endorsements));
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(35, "\r\n            ");
                __builder3.OpenComponent<MudBlazor.MudItem>(36);
                __builder3.AddComponentParameter(37, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                __builder3.AddComponentParameter(38, "lg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(6));
                __builder3.AddComponentParameter(39, "Class", (object)"d-flex align-center");
                __builder3.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudIcon>(41);
                    // The third cell checks HaveFinancialData through GetIconSvg.
                    __builder4.AddComponentParameter(42, "Icon", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GetIconSvg(checkListType.FinancialData)));
                    __builder4.AddComponentParameter(43, "Class", (object)"mr-3");
                    __builder4.AddComponentParameter(44, "Style", (object)"width: 30px; height: 30px;");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(45, "\r\n                ");
                    __builder4.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(46);
                    __builder4.AddComponentParameter(47, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.body2));
                    __builder4.AddAttribute(48, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // The label comes from the FinancialData string of the cascaded page
                        // content.
                        __builder5.AddContent(49, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_pageContent.FinancialData));
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(50, "\r\n            ");
                __builder3.OpenComponent<MudBlazor.MudItem>(51);
                __builder3.AddComponentParameter(52, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                __builder3.AddComponentParameter(53, "lg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(6));
                __builder3.AddComponentParameter(54, "Class", (object)"d-flex align-center");
                __builder3.AddAttribute(55, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudIcon>(56);
                    // The fourth cell checks HaveOtherInformation. Together with the other three,
                    // it completes the 2×2 block on large screens.
                    __builder4.AddComponentParameter(57, "Icon", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GetIconSvg(checkListType.OtherInformation)));
                    __builder4.AddComponentParameter(58, "Class", (object)"mr-3");
                    __builder4.AddComponentParameter(59, "Style", (object)"width: 30px; height: 30px;");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(60, "\r\n                ");
                    __builder4.OpenComponent<jaldeRia.Client.Components._Shared.IVG_Text>(61);
                    __builder4.AddComponentParameter(62, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.body2));
                    __builder4.AddAttribute(63, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // The label comes from the OtherInformation string of the cascaded page
                        // content.
                        __builder5.AddContent(64, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_pageContent.OtherInformation));
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(65, "\r\n            ");
                // The last item sets only xs=12 and no lg value, so it spans the full grid width
                // at every screen size, below the four checklist rows.
                __builder3.OpenComponent<MudBlazor.MudItem>(66);
                __builder3.AddComponentParameter(67, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(12));
                __builder3.AddAttribute(68, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<MudBlazor.MudText>(69);
                    // subtitle2, centred and underlined, styles this row like a link. Its text is
                    // fixed, not taken from the page content.
                    __builder4.AddComponentParameter(70, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.subtitle2));
                    __builder4.AddComponentParameter(71, "Align", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Align>(MudBlazor.Align.Center));
                    __builder4.AddComponentParameter(72, "Style", (object)"text-decoration: underline;");
                    __builder4.AddAttribute(73, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // The text carries its surrounding line breaks and indentation as literal
                        // markup content.
                        __builder5.AddMarkupContent(74, "\r\n                    View ballot measure details\r\n                ");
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
        __builder.CloseComponent();
    }

    /// <summary>
    /// Returns inline SVG markup for a row. It gives a teal (#36AFA9) check circle when the
    /// matching flag on the measure is true, and a grey (#D7D7D7) cross circle when the flag is
    /// false or no measure is set yet.
    /// </summary>
    private string GetIconSvg(checkListType value)
    {
        // This early return for a missing measure comes before the switch, so every branch below
        // can read the flags of _ballotMeasure without its own null check.
        if (_ballotMeasure == null)
        {
            return @"<svg viewBox=""0 0 36 37"" fill=""none"" xmlns=""http://www.w3.org/2000/svg"">
<path d=""M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z"" stroke=""#D7D7D7"" stroke-width=""3"" stroke-linecap=""round"" stroke-linejoin=""round""/>
</svg>";
        }

        // Each case reads one flag and picks one of two SVG strings. For example, Endorsements
        // with HaveEndorsements false returns the grey cross, and with it true returns the teal
        // check. The discard arm returns an empty string for any value outside the four members,
        // such as a cast integer, and MudIcon then gets no icon markup.
        var retVal = value switch
        {
            checkListType.Arguments =>

                _ballotMeasure.HaveArguments
                    ? """
                      <svg viewBox="0 0 36 36" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z" stroke="#36AFA9" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """
                    : """
                      <svg viewBox="0 0 36 37" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z" stroke="#D7D7D7" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """,

            checkListType.Endorsements =>

                _ballotMeasure.HaveEndorsements
                    ? """
                      <svg viewBox="0 0 36 36" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z" stroke="#36AFA9" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """
                    : """
                      <svg viewBox="0 0 36 37" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z" stroke="#D7D7D7" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """,

            checkListType.FinancialData =>

                _ballotMeasure.HaveFinancialData
                    ? """
                      <svg viewBox="0 0 36 36" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z" stroke="#36AFA9" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """
                    : """
                      <svg viewBox="0 0 36 37" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z" stroke="#D7D7D7" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """,

            checkListType.OtherInformation =>

                _ballotMeasure.HaveOtherInformation
                    ? """
                      <svg viewBox="0 0 36 36" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z" stroke="#36AFA9" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """
                    : """
                      <svg viewBox="0 0 36 37" fill="none" xmlns="http://www.w3.org/2000/svg">
                      <path d="M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z" stroke="#D7D7D7" stroke-width="3" stroke-linecap="round" stroke-linejoin="round"/>
                      </svg>
                      """,
            _ => ""
        };

        // The result is the complete SVG markup that BuildRenderTree passes to MudIcon's Icon
        // parameter.
        return retVal;
    }

    /// <summary>
    /// Builds the route for this measure's election page and moves the browser there, using the
    /// NavigationManager from the base component.
    /// </summary>
    private void OnClick()
    {
        // PageRoute.GetBallotMeasureElection takes the measure key first and the election key
        // second, both read from the cascaded record.
        var url = PageRoute.GetBallotMeasureElection(_ballotMeasure.BallotMeasureK, _ballotMeasure.ElecK);
        // NavigateTo changes the current location to the built URL.
        NavigationManager.NavigateTo(url);
    }
}
