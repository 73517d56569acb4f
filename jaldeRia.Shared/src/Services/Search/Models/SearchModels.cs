namespace jaldeRia.Shared.Services.Search.Models;

/// <summary>
/// Filters report whether nothing is set, so callers can tell an unfiltered search.
/// </summary>
public interface ISearchFilters
{
    public bool AreEmpty();
}

// An earlier shape of the search request. SearchRequest.cs declares the SearchRequest<TFilters>
// that the search services and the Search component use, under the same name and namespace, so
// this one stays out of the build.
#if SEARCH_REQUEST_RECORD
/// <summary>
/// Search request generic over its filter type. The tag and filter selections are fields, not
/// properties.
/// </summary>
public record SearchRequest<T> where T : ISearchFilters
{
    public string? SearchQuery { get; set; }
    public Dictionary<string, bool> SelectedTagsDictionary = new();
    public Dictionary<string, bool> SelectedFiltersDictionary = new();
    public int PageSize { get; set; }
    public int PageNumber { get; set; }
    public string Culture { get; set; } = null!;
    public T Filters { get; set; }

    /// <summary>
    /// Copy with the query cleared. Tag and filter selections return to empty, while paging,
    /// culture and filters carry over.
    /// </summary>
    public SearchRequest<T> Empty()
    {
        var request = new SearchRequest<T>
        {
            SearchQuery = null,
            PageSize = PageSize == default ? 15 : PageSize,
            PageNumber = PageNumber,
            Culture = Culture!,
            Filters = Filters
        };

        return request;
    }
}
#endif
