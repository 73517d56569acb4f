/*
 * Paged search request for any filter type that has a parameterless constructor; Page defaults to
 * 1, PageSize to 5 and the culture to en-US.
 */
namespace jaldeRia.Shared.Services.Search.Models
{

    public class SearchRequest<TFilters> where TFilters : ISearchFilters, new()
    {
        public int VoterK { get; set; }
        public string SearchText { get; set; } = "";
        public required TFilters Filters { get; set; }
        public int Page { get; set; } = 1;
        public int PageSize { get; set; } = 5;
        public string CultureInfoK { get; set; } = "en-US";
    }
}
