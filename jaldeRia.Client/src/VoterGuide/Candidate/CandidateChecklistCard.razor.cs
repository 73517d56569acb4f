/*
 * Renders a card with four checklist rows for a candidate. Each row pairs an icon, whose variant
 * depends on whether the candidate has that item, with a label taken from cascaded page content.
 * BuildRenderTree wraps the card in a MudContainer and then uses either a vertical MudStack or a
 * responsive MudGrid. Both layouts walk the same fixed order and call RenderChecklistItem, which
 * calls GetIconSvg for the icon and RenderLabel for the text. Candidate and the cascaded page
 * content are both read during rendering, so the parent must supply them before the first render.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Candidate;

/// <summary>
/// The render tree is built by hand in C# instead of Razor markup, so every sequence number below
/// is chosen explicitly and must stay constant for a given call site to let Blazor diff renders
/// correctly.
/// </summary>
public class CandidateChecklistCard : IVG_ComponentBase
{
    /// <summary>
    /// Sets the order in which rows appear on screen, independent of the enum's declaration order.
    /// Removing an entry hides that row, and adding a new enum member needs an entry here plus
    /// cases in RenderLabel and GetIconSvg.
    /// </summary>
    private static readonly checkListType[] ChecklistOrder =
    {
        checkListType.Scorecards,
        checkListType.Contributions,
        checkListType.Endorsements,
        checkListType.Questionnaire,
    };

    /// <summary>
    /// Supplies the label strings. It is dereferenced without a null check in RenderLabel, so an
    /// ancestor must cascade a VoterGuidePageContent.
    /// </summary>
    [CascadingParameter]
    private VoterGuidePageContent _pageContent { get; set; }

    /// <summary>
    /// Read without a null check in GetIconSvg, so it must be set before the card renders even
    /// though the type allows null.
    /// </summary>
    [Parameter]
    public IVG.Data.Records.VGFinal.VgFinalRaceCandidateRecord? Candidate { get; set; }

    /// <summary>
    /// When true, the rows stack in one column at every screen width instead of using the
    /// responsive grid.
    /// </summary>
    [Parameter]
    public bool VerticalOnly { get; set; } = false;

    /// <summary>
    /// Only affects the vertical layout, where it tightens the stack spacing.
    /// </summary>
    [Parameter]
    public bool Compact { get; set; } = false;

    /// <summary>
    /// Drops the elevation shadow class so the card sits flush with its surroundings.
    /// </summary>
    [Parameter]
    public bool Flat { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudContainer>(0);
        // With Flat false the class is "bg-color-white px-2 mud-elevation-5 d-flex align-center
        // justify-center". With Flat true the empty string leaves a harmless double space before
        // d-flex.
        builder.AddComponentParameter(1, "Class", "bg-color-white px-2 " + (Flat ? "" : "mud-elevation-5") + " d-flex align-center justify-center");
        builder.AddComponentParameter(2, "Style", "height: 100%;");
        // The layout flag is read inside the fragment, so it is evaluated when the container
        // renders its child content rather than when this method returns.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            if (VerticalOnly)
            {
                RenderVertical(content);
            }
            else
            {
                RenderGrid(content);
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Places the four rows in a centered MudStack that fills the container's height, each row a
    /// flex div that lines up icon and text.
    /// </summary>
    private void RenderVertical(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Justify", (Justify?)Justify.Center);
        // Stack spacing of 4 in compact mode and 7 otherwise, so Compact changes only the gap
        // between rows, not the rows themselves.
        builder.AddComponentParameter(2, "Spacing", Compact ? 4 : 7);
        builder.AddComponentParameter(3, "Style", "height: 100%;");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            foreach (var type in ChecklistOrder)
            {
                // Opening a region per iteration restarts sequence numbering, which lets every
                // loop pass reuse 0 and 1 without Blazor confusing one row's frames with
                // another's.
                stack.OpenRegion(0);
                stack.OpenElement(0, "div");
                stack.AddAttribute(1, "class", "d-flex align-center");
                RenderChecklistItem(stack, type);
                stack.CloseElement();
                stack.CloseRegion();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Places the rows in a MudGrid so they reflow by screen width rather than always stacking.
    /// </summary>
    private void RenderGrid(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
        {
            foreach (var type in ChecklistOrder)
            {
                grid.OpenRegion(0);
                grid.OpenComponent<MudItem>(0);
                // On MudBlazor's 12-column grid, xs 12 gives each item a full row on small screens
                // and lg 6 gives it half a row on large ones. The four items therefore show as
                // four rows on small screens or two rows of two on large ones.
                grid.AddComponentParameter(1, "xs", 12);
                grid.AddComponentParameter(2, "lg", 6);
                grid.AddComponentParameter(3, "Class", "d-flex align-center");
                // The lambda captures the loop variable type; a foreach variable is fresh on each
                // pass, so each item's deferred fragment renders its own row.
                grid.AddAttribute(4, "ChildContent", (RenderFragment)(item => RenderChecklistItem(item, type)));
                grid.CloseComponent();
                grid.CloseRegion();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Called from both layouts inside their own regions or child fragments. It starts its sequence
    /// numbers at 10 so they never share values with the wrapper frames the layouts open at 0 to 4.
    /// </summary>
    private void RenderChecklistItem(RenderTreeBuilder builder, checkListType type)
    {
        // The icon is a fixed 30 by 30 pixel box with right margin, which keeps labels aligned
        // across rows whichever icon variant is shown.
        builder.OpenComponent<MudIcon>(10);
        builder.AddComponentParameter(11, "Icon", GetIconSvg(type));
        builder.AddComponentParameter(12, "Class", "mr-3");
        builder.AddComponentParameter(13, "Style", "width: 30px; height: 30px;");
        builder.CloseComponent();
        builder.OpenComponent<IVG_Text>(14);
        builder.AddComponentParameter(15, "Typo", Typo.body2);
        // The label is passed as a child fragment, so RenderLabel writes into the text component's
        // own builder rather than this one.
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(text => RenderLabel(text, type)));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each case uses its own sequence number, so switching type between renders is seen as
    /// different content rather than an in-place text change.
    /// </summary>
    private void RenderLabel(RenderTreeBuilder builder, checkListType type)
    {
        // No default branch is needed, since each value in ChecklistOrder has a case here; any
        // other value would render no text.
        switch (type)
        {
            case checkListType.Scorecards:
                builder.AddContent(0, _pageContent.Scorecards);
                break;
            case checkListType.Contributions:
                builder.AddContent(1, _pageContent.Contributions);
                break;
            case checkListType.Endorsements:
                builder.AddContent(2, _pageContent.Endorsements);
                break;
            case checkListType.Questionnaire:
                builder.AddContent(3, _pageContent.Questionnaire);
                break;
        }
    }

    /// <summary>
    /// Returns inline SVG markup for MudIcon to render. Each case picks one of two strings based on
    /// the matching flag on Candidate, so the icon reflects whether that item exists for the
    /// candidate.
    /// </summary>
    private string GetIconSvg(checkListType value)
    {
        switch (value)
        {
            case checkListType.Scorecards:
                // The true branch uses a 36 by 36 viewBox and the false branch a 36 by 37 one.
                // Both render inside the same 30 pixel box set in RenderChecklistItem.
                return Candidate.HaveScorecards
                    ? "<svg viewBox=\"0 0 36 36\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z\" stroke=\"#36AFA9\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>"
                    : "<svg viewBox=\"0 0 36 37\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z\" stroke=\"#D7D7D7\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>";
            case checkListType.Endorsements:
                return Candidate.HaveEndorsements
                    ? "<svg viewBox=\"0 0 36 36\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z\" stroke=\"#36AFA9\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>"
                    : "<svg viewBox=\"0 0 36 37\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z\" stroke=\"#D7D7D7\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>";
            case checkListType.Contributions:
                return Candidate.HaveContributions
                    ? "<svg viewBox=\"0 0 36 36\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z\" stroke=\"#36AFA9\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>"
                    : "<svg viewBox=\"0 0 36 37\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z\" stroke=\"#D7D7D7\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>";
            case checkListType.Questionnaire:
                return Candidate.HaveQuestionnaire
                    ? "<svg viewBox=\"0 0 36 36\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.8438 19.1792L16.8867 23.2114L23.625 13.8029M34.4062 17.8351C34.4063 19.9532 33.988 22.0505 33.1752 24.0074C32.3625 25.9642 31.1713 27.7422 29.6696 29.2399C28.1679 30.7377 26.3851 31.9257 24.4231 32.7363C22.461 33.5468 20.3581 33.964 18.2344 33.964C16.1107 33.964 14.0077 33.5468 12.0457 32.7363C10.0836 31.9257 8.30083 30.7377 6.79913 29.2399C5.29743 27.7422 4.10622 25.9642 3.29351 24.0074C2.4808 22.0505 2.0625 19.9532 2.0625 17.8351C2.0625 13.5574 3.76632 9.45498 6.79913 6.43023C9.83195 3.40547 13.9453 1.70618 18.2344 1.70618C22.5234 1.70618 26.6368 3.40547 29.6696 6.43023C32.7024 9.45498 34.4062 13.5574 34.4062 17.8351Z\" stroke=\"#36AFA9\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>"
                    : "<svg viewBox=\"0 0 36 37\" fill=\"none\" xmlns=\"http://www.w3.org/2000/svg\">\r\n<path d=\"M12.0639 11.3463L24.316 23.732M12.0639 23.732L24.316 11.3463M33.8867 18.4619C33.8867 20.5799 33.4684 22.6773 32.6557 24.6341C31.843 26.591 30.6518 28.369 29.1501 29.8667C27.6484 31.3644 25.8656 32.5525 23.9036 33.363C21.9415 34.1736 19.8386 34.5908 17.7148 34.5908C15.5911 34.5908 13.4882 34.1736 11.5261 33.363C9.56407 32.5525 7.7813 31.3644 6.2796 29.8667C4.7779 28.369 3.58669 26.591 2.77398 24.6341C1.96127 22.6773 1.54297 20.5799 1.54297 18.4619C1.54297 14.1842 3.24679 10.0818 6.2796 7.057C9.31242 4.03224 13.4258 2.33295 17.7148 2.33295C22.0039 2.33295 26.1173 4.03224 29.1501 7.057C32.1829 10.0818 33.8867 14.1842 33.8867 18.4619Z\" stroke=\"#D7D7D7\" stroke-width=\"3\" stroke-linecap=\"round\" stroke-linejoin=\"round\"/>\r\n</svg>";
            // Reached only for a value outside the four cases handled here.
            default:
                return "";
        }
    }

    /// <summary>
    /// Member order here has no effect on display, which comes from ChecklistOrder. The enum is
    /// private, so only this component uses it.
    /// </summary>
    private enum checkListType
    {
        Endorsements,
        Scorecards,
        Contributions,
        Questionnaire,
    }
}
