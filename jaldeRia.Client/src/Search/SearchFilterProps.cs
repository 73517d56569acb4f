/*
 * Bundles what a filter component needs: the current filter values, a callback that receives new
 * values, and a disabled flag.
 */
using jaldeRia.Shared.Services.Search.Models;

namespace jaldeRia.Client.Components.Search;

public class SearchFilterProps<TFiltersType>
    where TFiltersType : ISearchFilters, new()
{
    public required Func<TFiltersType, Task> OnFiltersChange { get; set; }
    public required TFiltersType CurrentFilterValues { get; set; }
    public required bool Disabled { get; set; }
}
