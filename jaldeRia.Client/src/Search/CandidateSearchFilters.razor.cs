/*
 * Holds the filter state for a candidate search. Each change handler sets one field on
 * Props.CurrentFilterValues and then hands that same object to Props.OnFiltersChange, so the
 * parent always gets the full set of filters so far. GetGradeSelectionText turns the selected
 * grade keys back into grade labels.
 */
using IVG.Libs;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.CandidateGrades;
using jaldeRia.Shared.Services.OfficeLevel;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System.Linq;

namespace jaldeRia.Client.Components.Search;

public partial class CandidateSearchFilters : IVG_ComponentBase
{
    [CascadingParameter]
    public required SearchPageContents PageContents {get; set;}

    [Parameter] 
    public required SearchFilterProps<SearchCandidatesFilters> Props {get; set;}

    [Parameter]
    public required IEnumerable<CandidateGradeResponse> Grades {get; set;}

    private GetOfficeLevelsRequest _getOfficeLevelsRequest 
    {
        get 
        {
            // A new request is built on each read, so it always uses the current
            // AppState.MrCulture.
            return new GetOfficeLevelsRequest() {
                CultureInfoK = AppState.MrCulture
            };
        }
    }

    private void OnOfficeChange(int? officeLevelK)
    {
        Props.CurrentFilterValues.OfficeLevelK = officeLevelK;
        // The object is changed in place, so the other filter fields keep their earlier values.
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    private void OnStateChange(string stateK)
    {
        Props.CurrentFilterValues.StateK = stateK;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    private void OnElectionYearChange(int? electionYear)
    {
        Props.CurrentFilterValues.ElectionYear = electionYear;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    private void OnQuestionnaireStatusChange(bool? status)
    {
        Props.CurrentFilterValues.QuestionnaireCompleted = status;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    private void OnCandidateGradesChange(IEnumerable<int> grades)
    {
        Props.CurrentFilterValues.GradeKs = grades;
        Props.OnFiltersChange(Props.CurrentFilterValues);
    }

    private string GetGradeSelectionText(List<string> selectedOptionsAsStrings)
    {
        // Options come in as strings, so GradeK is compared through ToString: a selected "3"
        // matches GradeK 3, and strings with no match are dropped.
        IEnumerable<CandidateGradeResponse> selectedGrades = Grades.Where(grade => selectedOptionsAsStrings.Contains(grade.GradeK.ToString()));

        // Labels follow SortOrder, not the order they were picked; no selection gives an empty
        // string.
        return string.Join(", ", selectedGrades.OrderBy(grade => grade.SortOrder).Select(grade => grade.Text));
    }
}
