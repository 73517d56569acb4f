// Stand-in for the maker's data library (IVG.Data.Libs.Extensions): storing records in the
// distributed cache as JSON, and the keys they are stored under.

using System.Text;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;

namespace IVG.Data.Libs.Extensions;

public static class DistributedCacheExtensions
{
    // Shared objects are written once and referred to afterwards, so a record graph with back
    // references (a race that points to its election) comes back with the same shape.
    private static readonly JsonSerializerSettings Settings = new()
    {
        PreserveReferencesHandling = PreserveReferencesHandling.Objects,
        ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
        ObjectCreationHandling = ObjectCreationHandling.Replace,
    };

    /// <summary>Stores the record under the key; it drops out after the absolute time (one hour
    /// when not given) or after going unread for the sliding time, whichever comes first.</summary>
    public static async Task SetRecordAsync<T>(this IDistributedCache cache, string key, T data, TimeSpan? absoluteExpireTime = null, TimeSpan? slidingExpireTime = null)
    {
        var options = new DistributedCacheEntryOptions
        {
            AbsoluteExpirationRelativeToNow = absoluteExpireTime ?? TimeSpan.FromHours(1),
            SlidingExpiration = slidingExpireTime,
        };

        var json = JsonConvert.SerializeObject(data, Settings);
        await cache.SetAsync(key, Encoding.UTF8.GetBytes(json), options);
    }

    /// <summary>The record stored under the key; default (null) when there is none.</summary>
    public static async Task<T?> GetRecordAsync<T>(this IDistributedCache cache, string key)
    {
        var bytes = await cache.GetAsync(key);
        if (bytes == null)
        {
            return default;
        }

        return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(bytes), Settings);
    }
}

/// <summary>The keys records are cached under.</summary>
public static class DistributedCacheKeys
{
    public static string GetPublishedElectionForElecKKey(int elecK, string? cultureInfoK) =>
        $"PublishedElection-{elecK}-{cultureInfoK}";

    public static string GetCreatedElectionForElecKKey(int elecK) =>
        $"CreatedElection-{elecK}";

    public static string GetElectionLinksForStateKKey(string? stateK) =>
        $"ElectionLinks-{stateK?.ToUpperInvariant()}";

    public static string GetPublishedCandidatesForElecKRaceKCanKIncludePropertiesKey(int elecK, int raceK, int canK, string? cultureInfoK, string? includeProperties) =>
        $"PublishedCandidates-{elecK}-{raceK}-{canK}-{cultureInfoK}-{includeProperties}";

    public static string GetRaceCandidatesForElecKRaceKKey(int elecK, int raceK, string? primaryPartyK) =>
        $"RaceCandidates-{elecK}-{raceK}-{primaryPartyK}";

    public static string GetFAQKey(string faqId) =>
        $"Faq-{faqId}";

    public static string GetInsightArticleKey(string articleId) =>
        $"InsightArticle-{articleId}";

    public static string GetPartnerKey(string partnerK) =>
        $"Partner-{partnerK.ToUpperInvariant()}";

    public static string GetVoterWebContentKey(string componentK, string? cultureInfoK) =>
        $"VoterWebContent-{componentK}-{cultureInfoK}";
}
