/*
 * Supplies the pieces the candidate search renders: a grades request tied to the app culture, a
 * static template that draws one CandidateSearchResult per response, a static placeholder and a
 * filter template. The filter template captures the filter props when created and takes the grade
 * list later, when the fragment is invoked.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.CandidateGrades;
using jaldeRia.Shared.Services.Search.Models;

using MudBlazor;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace jaldeRia.Client.Components.Search;

public partial class CandidateSearch : IVG_ComponentBase
{
    [Parameter] public required string SearchText { get; set; }
    [Parameter] public required EventCallback OnSearchStart { get; set; }
    [Parameter] public required EventCallback OnSearchFinish { get; set; }
    [Parameter] public required MudTextField<string> SearchInputRef { get; set; }

    /// <summary>
    /// This is an expression-bodied property, so every read builds a fresh request that carries the
    /// culture current at that moment.
    /// </summary>
    private GetCandidateGradesRequest _getCandidateGradesRequest =>
        new ()
        {
            CultureInfoK = AppState.MrCulture
        };

    /// <summary>
    /// Static because it uses no instance state; a fragment is built per result from the response
    /// passed in as context.
    /// </summary>
    private static readonly RenderFragment<SearchCandidateResponse> CandidateResultTemplate = 
        context => new RenderFragment(builder =>
        {
            builder.OpenComponent<CandidateSearchResult>(14);
            builder.AddComponentParameter(15, "Candidate", context);
            builder.CloseComponent();
        });

    private static readonly RenderFragment CandidateResultPlaceholder = builder =>
    {
        builder.OpenComponent<CandidateSearchResultPlaceholder>(17);
        builder.CloseComponent();
    };

    /// <summary>
    /// Grades here is the lambda parameter, not a property. CandidateSearchFilters receives the
    /// captured filter props plus whatever grade list the caller supplies.
    /// </summary>
    private RenderFragment<IEnumerable<CandidateGradeResponse>> CandidateFiltersTemplate(SearchFilterProps<SearchCandidatesFilters> filters) => Grades =>
        new RenderFragment(builder =>
        {
            builder.OpenComponent<CandidateSearchFilters>(10);
            builder.AddComponentParameter(11, "Props", filters);
            builder.AddComponentParameter(12, "Grades", Grades);
            builder.CloseComponent();
        });
}
