using jaldeRia.Client.Components._Shared;
using IVG.Data.Libs.Extensions;
using Microsoft.AspNetCore.Components;
using IVG.Data.Models;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities;
using static Microsoft.Extensions.Logging.LogLevel;
using Direction = MudBlazor.Direction;
using jaldeRia.Client.Components._Shared.BaseClasses;
#pragma warning disable CS0618 // Type or member is obsolete

namespace jaldeRia.Client.Components.Search;

/// <summary>
/// A generic free-form search page component that can be used to search for any type of entity.
/// </summary>
/// <typeparam name="TResultType">
/// The type used to represent the data returned by the search.
/// </typeparam>
/// <typeparam name="TFiltersType">
/// A class that implements <see cref="jaldeRia.Shared.Services.Search.Models.ISearchFilters"/>.  This class is used to filter the search results.
/// </typeparam>
public partial class Search<TResultType, TFiltersType> : IVG_ComponentBase
where TFiltersType : ISearchFilters, new()
{
    private SearchRequest<TFiltersType> _searchRequest = new()
    {
        Filters = new()
    };
    private PagedResults<TResultType> _pagedSearchResults = new()
    {
        Results = Array.Empty<TResultType>()
    };
    /// <summary>
    /// True when either free text or any filter is set; drives the "no search yet" message and
    /// pagination.
    /// </summary>
    private bool _hasSearchCriteria => !_searchRequest.SearchText.IsNullOrEmpty() || !_searchRequest.Filters.AreEmpty();
    private bool _hasError = false;
    private bool _isSearching = false;
    /// <summary>
    /// Shows the empty-results message only after a finished search returned nothing.
    /// </summary>
    private bool _shouldShowEmptyResult => _hasSearchCriteria && !_isSearching && !_pagedSearchResults.Results.Any();
    
    /// <summary>
    /// Sets the contents that will be displayed in the search page.
    /// </summary>
    [CascadingParameter] public required SearchPageContents PageContents { get; set; } 
    
    /// <summary>
    /// The text that will be searched for.
    /// </summary>
    [Parameter] public required string SearchText { get; set; } 
    
    /// <summary>
    /// A function that will be called when a new search is requested.
    /// </summary>
    [Parameter] public required Func<SearchRequest<TFiltersType>, Task<PagedResults<TResultType>>> SearchFunc { get; set; }
    
    /// <summary>
    /// The template that will be used to display each search filter.
    /// </summary>
    [Parameter] public required RenderFragment<SearchFilterProps<TFiltersType>> SearchFilters { get; set; }

    /// <summary>
    /// The template that will be displayed while the content is loading (and no individual result is loaded yet)
    /// </summary>
    [Parameter] public required RenderFragment Placeholder { get; set; }
    
    
    /// <summary>
    /// The template that will be used to display each individual result.
    /// </summary>
    [Parameter] public required RenderFragment<TResultType> ResultItemTemplate { get; set; }
    
    [Parameter] public required EventCallback OnSearchStart { get; set; }

    
    [Parameter] public required EventCallback OnSearchFinish { get; set; }

    /// <summary>
    /// Runs a search only when the SearchText parameter differs from the text in the request, so
    /// re-renders with unchanged parameters never repeat the query. The request starts with no
    /// text, so an initial empty SearchText still differs only if the two null/empty values are
    /// unequal.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (SearchText != _searchRequest.SearchText)
        {
            _searchRequest.SearchText = SearchText;
            await HandleNewSearch();
        }

        await base.OnParametersSetAsync();

    }

    /// <summary>
    /// Runs a new search, with new search criteria.
    /// </summary>
    private async Task HandleNewSearch()
    {
        // Any change of criteria restarts at the first page, because the old page number may
        // exceed the new result count.
        _searchRequest.Page = 1;

        if (_searchRequest.SearchText.IsNullOrEmpty() && _searchRequest.Filters.AreEmpty())
        {
            // Empty criteria clear the results without calling SearchFunc. No StateHasChanged
            // follows here, so the view updates on the caller's own render.
            _pagedSearchResults = new PagedResults<TResultType>();
            return;
        }

        await PerformSearch();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Performs the search using the current search criteria.
    /// </summary>
    private async Task PerformSearch()
    {
        using var _ = Logger.LogEntryExit(this, LogLevel.Trace, nameof(PerformSearch), _searchRequest);

        // The flag is rendered before awaiting SearchFunc so the overlay and disabled filters
        // appear while the request runs.
        _isSearching = true;
        await InvokeAsync(StateHasChanged);
        try
        {
            try
            {
                _hasError = false;
                _searchRequest.CultureInfoK = AppState.MrCulture;

                _pagedSearchResults = await SearchFunc(_searchRequest);
            }
            catch (Exception e)
            {
                // _hasError is reset at the start of each search, so the error view only reflects
                // the latest search.
                _hasError = true;
                Logger.LogError(e, "An error occurred while trying to perform the search.");
            }
        }
        finally
        {
            // The finally block clears the flag even when SearchFunc throws, so the overlay cannot
            // stay visible.
            _isSearching = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Handles the event when the page number is changed.
    /// </summary>
    /// <param name="newPage">The new page number.</param>
    private async void HandlePageChange(int newPage)
    {
        _searchRequest.Page = newPage;
        await PerformSearch();
        StateHasChanged();
    }

    ///<summary>
    /// Handles the event when the candidate filters are changed.
    /// </summary>
    private async Task OnCandidateFiltersChange(TFiltersType searchFilters)
    {
        // The new filters are stored and rendered before the search starts, so the filter controls
        // show the chosen values during loading.
        _searchRequest.Filters = searchFilters;
        StateHasChanged();
        await HandleNewSearch();

    }
}
