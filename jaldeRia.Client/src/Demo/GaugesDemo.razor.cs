/*
 * Shows candidate grade cards in three side-by-side columns. OnInitializedAsync fetches all grades
 * once through ApiLookupService and splits them by GradeK into three lists. BuildRenderTree passes
 * each list to RenderGradeColumn, which lays out one CandidateRatingCard per grade. The lists
 * start empty, so a render before the fetch finishes shows empty columns.
 */
using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.VoterGuide.Candidate;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Demo;

[Route("/demo/gauges")]
public class GaugesDemoPage : IVG_ComponentBase
{
    private bool _isInitiallyLoading;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Class", "px-3");
        // Each MudItem takes xs=4 of MudBlazor's 12-column grid, so the three columns split the
        // width in thirds. They appear in this order: the 5–30 range, the fixed set, then the
        // 50–80 range.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(3);
            grid.AddComponentParameter(4, "xs", 4);
            grid.AddAttribute(5, "ChildContent", RenderGradeColumn(_liberalGrades));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(6);
            grid.AddComponentParameter(7, "xs", 4);
            grid.AddAttribute(8, "ChildContent", RenderGradeColumn(_otherGrades));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(9);
            grid.AddComponentParameter(10, "xs", 4);
            grid.AddAttribute(11, "ChildContent", RenderGradeColumn(_conserativeGrades));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Returns a fragment instead of writing directly, so the result can be handed to ChildContent.
    /// The loop reuses sequence numbers 0–2 on every pass, which Blazor allows for repeated
    /// content, and an empty list renders nothing.
    /// </summary>
    private static RenderFragment RenderGradeColumn(List<CandidateGradeModel> grades) => column =>
    {
        foreach (var grade in grades)
        {
            column.OpenComponent<MudStack>(0);
            column.AddComponentParameter(1, "AlignItems", AlignItems.Center);
            column.AddAttribute(2, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<MudItem>(3);
                stack.AddComponentParameter(4, "xs", 6);
                stack.AddAttribute(5, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<CandidateRatingCard>(6);
                    item.AddComponentParameter(7, "Grade", grade);
                    item.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            column.CloseComponent();
        }
    };

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        _isInitiallyLoading = true;
        try
        {
            _grades = (await ApiLookupService.GetCandidateGrades("")).ToList();
            // Three filters split the grades: 5–30 descending, 50–80 ascending, and the values 40,
            // 90, 100, 110 and 120 ascending. For GradeK values 10, 30, 40, 60 and 85 this gives
            // [30, 10], [60] and [40]; 85 falls in no group and is never shown.
            _liberalGrades = _grades.Where(x => x.GradeK >= 5 && x.GradeK <= 30).OrderByDescending(x => x.GradeK).ToList();
            _conserativeGrades = _grades.Where(x => x.GradeK >= 50 && x.GradeK <= 80).OrderBy(x => x.GradeK).ToList();
            _otherGrades = _grades.Where(x => x.GradeK == 40 || x.GradeK == 90 || x.GradeK == 100 || x.GradeK == 110 || x.GradeK == 120).OrderBy(x => x.GradeK).ToList();
        }
        catch (Exception)
        {
            throw;
        }
    }
    private List<CandidateGradeModel> _grades { get; set; } = new();

    private List<CandidateGradeModel> _liberalGrades { get; set; } = new();
    private List<CandidateGradeModel> _conserativeGrades { get; set; } = new();
    private List<CandidateGradeModel> _otherGrades { get; set; } = new();

}
