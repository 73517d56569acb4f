using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Search.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

/// <summary>Renders the search banner for the search page.</summary>
public partial class SearchBanner : IVG_ComponentBase
{
    /// <summary>Content for the search component.</summary>
    [CascadingParameter]
    public required SearchPageContents PageContents { get; set; }

    /// <summary>The currently selected search facet. Default is candidates.</summary>
    private SearchFacet _selectedSearchFacet = SearchFacet.Candidate;

    /// <summary>Reference to the search input field.</summary>
    public required MudTextField<string> _searchInputRef { get; set; }

    /// <summary>Is true while a search is in progress.</summary>
    public bool IsSearching { get; set; }

    /// <summary>The search text entered by the user.</summary>
    private string _searchText { get; set; } = "";

    #region Search Input

    /// <summary>
    /// Handles the search facet selection changed event.
    /// </summary>
    private async Task HandleFacetSelection(SearchFacet facet)
    {
        // Only the label depends on the facet; the tab panels switch content on their own.
        _selectedSearchFacet = facet;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Handles the search input when the input value changes.
    /// Sets the search text.
    /// </summary>
    private async Task HandleSearchChange()
    {
        // Reads the text from the field reference rather than a bound value. It runs after the
        // 1000 ms debounce, so each child search sees at most one change per pause in typing.
        _searchText = _searchInputRef.Text;
        await InvokeAsync(StateHasChanged);
    }

    #endregion

    #region Triggered Searches

    /// <summary>
    /// Handles the search start event, marking the search as in progress.
    /// </summary>
    private void OnSearchStart()
    {
        IsSearching = true;
    }

    /// <summary>
    /// Handles the search finish event, performing the required cleanup.
    /// </summary>
    private void OnSearchFinish()
    {
        // The input is Disabled while IsSearching is true, so the flag must be cleared before
        // focusing or the focus call lands on a disabled field.
        IsSearching = false;

        // Focus search input so the user can continue searching
        _searchInputRef.FocusAsync();
    }

    #endregion

    #region Layout and Rendering

    /// <summary>
    /// Gets the search input label text based on the selected search facet.
    /// </summary>
    private string GetSearchLabelText()
    {
        var facet = _selectedSearchFacet switch
        {
            SearchFacet.Candidate => PageContents.CandidatesButtonText,
            SearchFacet.Measure => PageContents.BallotMeasuresButtonText,
            SearchFacet.Election => PageContents.ElectionButtonText,
            SearchFacet.VoterInsight => PageContents.VoterInsightsButtonText,
            _ => ""
        };

        // Builds the label from the prompt and the facet's tab text; for example, a prompt of
        // "Search for " and "Candidates" gives "Search for Candidates". An unmatched facet leaves
        // the prompt with a trailing space.
        return PageContents.SearchPrompt.Trim() + " " + facet;
    }

    #endregion
}
