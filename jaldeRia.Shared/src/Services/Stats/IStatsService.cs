/*
 * Async query that yields a nullable sequence of IVG_ResearchStats records.
 */
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.Stats;

public interface IStatsService
{
    Task<IEnumerable<IVG_ResearchStats>?> GetResearchStats(QueryResearchStatsRequest queryResearchStatsRequest);
}
