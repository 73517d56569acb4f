/*
 * Request body posted for research stats; Years defaults to an empty list.
 */
namespace jaldeRia.Shared.Services.Stats;
public class QueryResearchStatsRequest
{
    public bool ClearCache { get; set; }

    public IEnumerable<int> Years { get; init; } = new List<int>();

}
