/*
 * Three Blazor components lay out the same candidate data in a MudGrid at different sizes,
 * building their render trees by hand. Each places a candidate profile card, then a checklist
 * card, then, when ShowGrade is true, a rating card fed from Candidate.Grade and the cascading
 * race's DisplayJudicialRating. They differ in which profile card they use, in column widths and
 * in checklist options. Candidate and the cascading race must be set before rendering, and within
 * each BuildRenderTree every Open call is paired with a Close in nesting order.
 */
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate.CandidateRatingBanner
{
    /// <summary>
    /// Three-column layout: portrait, vertical checklist and, when ShowGrade is true, the rating
    /// card.
    /// </summary>
    public class LargeBanner : ComponentBase
    {
        /// <summary>
        /// Matched to its cascading value by the name QSSuffix rather than by type; it is never
        /// read in this component and falls back to an empty string.
        /// </summary>
        [CascadingParameter(Name = "QSSuffix")] private string _qsSuffix { get; set; } = "";
        /// <summary>
        /// Read directly only for Grade inside the grade column; elsewhere it is handed unchanged
        /// to the portrait and checklist cards.
        /// </summary>
        [Parameter] public VgFinalRaceCandidateRecord Candidate { get; set; }
        /// <summary>
        /// Cascaded but not read in this component.
        /// </summary>
        [CascadingParameter] private VgFinalElectionRecord _election { get; set; }
        /// <summary>
        /// Matched by type, so the nearest cascaded VgFinalRaceRecord is used; only its
        /// DisplayJudicialRating is read.
        /// </summary>
        [CascadingParameter] private VgFinalRaceRecord _race { get; set; }
        /// <summary>
        /// Defaults to true; CandidateRatingBanner never sets it, so the grade column always
        /// appears there.
        /// </summary>
        [Parameter] public bool ShowGrade { get; set; } = true;
        /// <summary>
        /// Forwarded to the portrait only; the checklist and rating cards do not receive it.
        /// </summary>
        [Parameter] public bool HideParty { get; set; }

        /// <summary>
        /// Each sequence number is a fixed literal unique within the method, including those inside
        /// the nested lambdas, so the diff can match frames between renders. The grade block keeps
        /// numbers 18 to 25 whether or not it is emitted, so toggling ShowGrade inserts or removes
        /// only that subtree.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<MudGrid>(0);
            // The grid's child content is a lambda that MudGrid runs later with its own builder;
            // the item lambdas inside it nest the same way.
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(2);
                // Widths total 12 per row: with grade, xs 4+4+4 and lg 4+3+5; without grade, 6+6
                // at both.
                grid.AddComponentParameter(3, "xs", ShowGrade ? 4 : 6);
                grid.AddComponentParameter(4, "lg", ShowGrade ? 4 : 6);
                grid.AddAttribute(5, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<CandidateProfilePortrait>(6);
                    item.AddComponentParameter(7, "Candidate", Candidate);
                    item.AddComponentParameter(8, "HideParty", HideParty);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                // Whitespace text between the first two items; it carries no content of its own.
                grid.AddMarkupContent(9, "\r\n    ");

                grid.OpenComponent<MudItem>(10);
                grid.AddComponentParameter(11, "xs", ShowGrade ? 4 : 6);
                grid.AddComponentParameter(12, "lg", ShowGrade ? 3 : 6);
                grid.AddAttribute(13, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<CandidateChecklistCard>(14);
                    // Vertical and flat here, as in XsBanner, but without Compact.
                    item.AddComponentParameter(15, "VerticalOnly", true);
                    item.AddComponentParameter(16, "Flat", true);
                    item.AddComponentParameter(17, "Candidate", Candidate);
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                // When false, no third item is emitted at all and the first two items widen to 6
                // each, still totalling 12.
                if (ShowGrade)
                {
                    grid.OpenComponent<MudItem>(18);
                    grid.AddComponentParameter(19, "xs", 4);
                    grid.AddComponentParameter(20, "lg", 5);
                    grid.AddAttribute(21, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<CandidateRatingCard>(22);
                        // The grade is passed as is, with no formatting or check in this
                        // component.
                        item.AddComponentParameter(23, "Grade", Candidate.Grade);
                        // Reads the cascading race, so rendering throws if no race is cascaded
                        // while ShowGrade is true.
                        item.AddComponentParameter(24, "DisplayJudicialRating", _race.DisplayJudicialRating);
                        item.AddComponentParameter(25, "Flat", true);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>
    /// Landscape card across the full row, then checklist and rating side by side below.
    /// </summary>
    public class SmallBanner : ComponentBase
    {
        /// <summary>
        /// HideParty is accepted but not passed on, since the landscape card takes no such
        /// parameter here.
        /// </summary>
        [Parameter] public VgFinalRaceCandidateRecord Candidate { get; set; }
        /// <summary>
        /// Unlike LargeBanner, this layout takes neither the QSSuffix nor the election cascade;
        /// only the race is taken.
        /// </summary>
        [CascadingParameter] private VgFinalRaceRecord _race { get; set; }
        /// <summary>
        /// True by default, so a caller that passes nothing gets the checklist and rating side by
        /// side in the second row.
        /// </summary>
        [Parameter] public bool ShowGrade { get; set; } = true;
        [Parameter] public bool HideParty { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Same pattern as LargeBanner: one MudGrid whose items are opened and closed in order
            // inside its ChildContent.
            __builder.OpenComponent<MudGrid>(0);
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(2);
                // Only xs is given, so this full-row width also holds at larger breakpoints.
                grid.AddComponentParameter(3, "xs", 12);
                grid.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
                {
                    // The landscape card gets Candidate alone.
                    item.OpenComponent<CandidateProfileLandscapeCard>(5);
                    item.AddComponentParameter(6, "Candidate", Candidate);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(7, "\r\n    ");

                grid.OpenComponent<MudItem>(8);
                // Checklist takes half the row next to the grade (6+6), or the whole row when the
                // grade is hidden.
                grid.AddComponentParameter(9, "xs", ShowGrade ? 6 : 12);
                grid.AddAttribute(10, "ChildContent", (RenderFragment)(item =>
                {
                    // Unlike the other two layouts, the checklist here omits VerticalOnly.
                    item.OpenComponent<CandidateChecklistCard>(11);
                    item.AddComponentParameter(12, "Candidate", Candidate);
                    item.AddComponentParameter(13, "Flat", true);
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                if (ShowGrade)
                {
                    grid.OpenComponent<MudItem>(14);
                    // Pairs with the checklist's 6 to fill the 12-column row.
                    grid.AddComponentParameter(15, "xs", 6);
                    grid.AddAttribute(16, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<CandidateRatingCard>(17);
                        item.AddComponentParameter(18, "Grade", Candidate.Grade);
                        // Requires the cascading race whenever the grade is shown.
                        item.AddComponentParameter(19, "DisplayJudicialRating", _race.DisplayJudicialRating);
                        item.AddComponentParameter(20, "Flat", true);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>
    /// Stacks portrait, compact checklist and rating, each at full width.
    /// </summary>
    public class XsBanner : ComponentBase
    {
        [Parameter] public VgFinalRaceCandidateRecord Candidate { get; set; }
        /// <summary>
        /// Read only when ShowGrade is true, for the rating card's DisplayJudicialRating.
        /// </summary>
        [CascadingParameter] private VgFinalRaceRecord _race { get; set; }
        [Parameter] public bool ShowGrade { get; set; } = true;
        /// <summary>
        /// Forwarded to the portrait, as in LargeBanner.
        /// </summary>
        [Parameter] public bool HideParty { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Sequence numbers restart at 0 in each component, since they only need to be unique
            // within one BuildRenderTree.
            __builder.OpenComponent<MudGrid>(0);
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(2);
                // Every item in this layout spans all 12 columns, so the cards stack vertically in
                // order.
                grid.AddComponentParameter(3, "xs", 12);
                grid.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<CandidateProfilePortrait>(5);
                    item.AddComponentParameter(6, "Candidate", Candidate);
                    item.AddComponentParameter(7, "HideParty", HideParty);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(8, "\r\n    ");

                grid.OpenComponent<MudItem>(9);
                grid.AddComponentParameter(10, "xs", 12);
                grid.AddAttribute(11, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<CandidateChecklistCard>(12);
                    item.AddComponentParameter(13, "Candidate", Candidate);
                    item.AddComponentParameter(14, "Flat", true);
                    item.AddComponentParameter(15, "VerticalOnly", true);
                    // Compact is set only in this layout.
                    item.AddComponentParameter(16, "Compact", true);
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                // With the grade hidden, the banner ends after the checklist.
                if (ShowGrade)
                {
                    grid.OpenComponent<MudItem>(17);
                    grid.AddComponentParameter(18, "xs", 12);
                    // Removes vertical padding so the rating sits close to the compact checklist.
                    grid.AddComponentParameter(19, "Class", "py-0");
                    grid.AddAttribute(20, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<CandidateRatingCard>(21);
                        item.AddComponentParameter(22, "Grade", Candidate.Grade);
                        // Requires the cascading race whenever the grade is shown.
                        item.AddComponentParameter(23, "DisplayJudicialRating", _race.DisplayJudicialRating);
                        item.AddComponentParameter(24, "Flat", true);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }
            }));
            __builder.CloseComponent();
        }
    }
}
