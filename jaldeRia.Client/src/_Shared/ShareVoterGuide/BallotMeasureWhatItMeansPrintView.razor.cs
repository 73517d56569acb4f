/*
 * Prints a measure's "what it means" explanation, either as one centered block or as two
 * side-by-side columns for the accept and reject outcomes. The record comes from an ancestor
 * CascadingValue. OnInitializedAsync picks the layout once, by checking whether the accept and
 * reject texts hold anything besides HTML tags. BuildRenderTree then follows that flag, and
 * GetTermColor and GetTermSubtitle use the measure's grade to color and label each column.
 */
using IVG.Data.Libs.Extensions;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.ShareVoterGuide;

public class BallotMeasureWhatItMeansPrintView : BaseClasses.IVG_ComponentBase
{
    [CascadingParameter]
    private VgFinalBallotMeasureRecord _ballotMeasure { get; set; }

    [Parameter]
    public required string Title { get; set; } = "";

    /// <summary>
    /// True when both the accept and the reject texts are empty once HTML tags are stripped; set
    /// once during initialization.
    /// </summary>
    private bool _singleForm;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Tags are stripped first, so text such as "<p></p>" counts as empty and does not force
        // the two-column layout.
        _singleForm = _ballotMeasure.WhatItMeansAccept.RemoveHtmlTags().IsNullOrEmpty()
                      && _ballotMeasure.WhatItMeansReject.RemoveHtmlTags().IsNullOrEmpty();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This test uses the raw texts, not the stripped ones: if all three are null or empty
        // nothing is rendered, whatever _singleForm holds.
        if (_ballotMeasure.WhatItMeans.IsNullOrEmpty()
            && _ballotMeasure.WhatItMeansAccept.IsNullOrEmpty()
            && _ballotMeasure.WhatItMeansReject.IsNullOrEmpty())
            return;

        // The single form shows only WhatItMeans; accept or reject text made only of markup is
        // dropped.
        if (_singleForm)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Align", Align.Center);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
                content.AddContent(3,
                    jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_ballotMeasure.WhatItMeans))));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<MudGrid>(4);
        builder.AddComponentParameter(5, "Class", "ml-2");
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(7);
            // An xs of 6 in MudGrid's twelve-column layout gives each column half the width.
            grid.AddComponentParameter(8, "xs", 6);
            grid.AddAttribute(9, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudStack>(10);
                item.AddAttribute(11, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenElement(12, "div");
                    stack.AddAttribute(13, "style", GetTermColor(true));
                    AddTermHeading(stack, 14, _ballotMeasure.TermForAccept, GetTermSubtitle(true));
                    stack.CloseElement();
                }));
                item.CloseComponent();

                item.OpenComponent<MudText>(15);
                item.AddComponentParameter(16, "Align", Align.Left);
                item.AddAttribute(17, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(18,
                        jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_ballotMeasure.WhatItMeansAccept))));
                item.CloseComponent();
            }));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(19);
            grid.AddComponentParameter(20, "xs", 6);
            grid.AddAttribute(21, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenElement(22, "div");
                item.AddAttribute(23, "style", GetTermColor(false));
                AddTermHeading(item, 24, _ballotMeasure.TermForReject, GetTermSubtitle(false));
                item.CloseElement();

                item.OpenComponent<MudText>(25);
                item.AddComponentParameter(26, "Align", Align.Left);
                item.AddAttribute(27, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(28,
                        jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_ballotMeasure.WhatItMeansReject))));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void AddTermHeading(RenderTreeBuilder builder, int sequence, string term, string subtitle)
    {
        // The region lets the fixed sequence numbers 0 to 8 below be reused by both calls, at 14
        // and 24, without clashing.
        builder.OpenRegion(sequence);

        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, "Align", Align.Center);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "strong");
            content.AddContent(4, term);
            content.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudText>(5);
        builder.AddComponentParameter(6, "Align", Align.Center);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(content =>
            content.AddContent(8, subtitle)));
        builder.CloseComponent();

        builder.CloseRegion();
    }

    private string GetTermColor(bool isAccept)
    {
        // This reads as (GetGrade() == 1) == isAccept. Example: grade 1 with the accept column
        // gives true == true, so red. Grade 2 with the accept column gives false == true, so blue.
        // The reject column gets the other color in each case.
        return _ballotMeasure.GetGrade() == 1 == isAccept
            ? "color:red;"
            : "color:blue;";
    }

    private string GetTermSubtitle(bool isAccept)
    {
        // Uses the same test as GetTermColor, so a red column always carries the conservative
        // short label and a blue one the liberal label.
        return _ballotMeasure.GetGrade() == 1 == isAccept
            ? AppState.CommonPageContents.TermRepresentsConservativeShort
            : AppState.CommonPageContents.TermRepresentsLiberalShort;
    }
}
