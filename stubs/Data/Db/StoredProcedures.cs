// Stand-in for the maker's data library (IVG.Data.Db): the stored procedures the site calls. They
// read the in-memory store the server loaded (DataStore.Current).

using IVG.Data.Records.VGFinal;
using jaldeRia.Stubs;

namespace IVG.Data.Db;

public static class StoredProcedures
{
    /// <summary>The links to a state's elections: upcoming published, recent published, past
    /// published and upcoming created (not yet published) ones.</summary>
    public static Task<ElectionLinkRecords> GetElectionLinksForState(string stateK)
    {
        var store = DataStore.Current;
        lock (store.Sync)
        {
            return Task.FromResult(Links(store, stateK, _ => true));
        }
    }

    /// <summary>The same links for the elections that concern one address in the given year's
    /// districts.</summary>
    public static Task<ElectionLinkRecords> GetElectionLinksForAddress(string stateK, string normalizedAddress, string year)
    {
        var store = DataStore.Current;
        lock (store.Sync)
        {
            // The districts are those in force on 1 February of the year.
            var address = IVG.Libs.Services.AddressMatcher.Normalize(store, normalizedAddress);
            var asOf = int.TryParse(year, out var y) ? new DateTime(y, 2, 1) : DateTime.Today;
            var districts = address == null
                ? new HashSet<(int, string)>()
                : IVG.Libs.VotingDistricts.VotingDistrictService.Districts(store, stateK, address.Zip, asOf)
                    .Select(x => ((int)x.OfficeTypeK, x.VotingDistrict.Trim().ToUpperInvariant()))
                    .ToHashSet();
            bool Concerns(int officeTypeK, string votingDistrict) =>
                districts.Contains((officeTypeK, (votingDistrict ?? "").Trim().ToUpperInvariant()));

            return Task.FromResult(Links(store, stateK, elecK =>
                store.PublishedRaces.Any(r => r.ElecK == elecK && Concerns(r.OfficeTypeK, r.VotingDistrict))
                || store.BallotMeasures.Any(b => b.ElecK == elecK && Concerns(b.OfficeTypeK, b.VotingDistrict))));
        }
    }

    /// <summary>
    /// The state's links; published elections only when they concern the voter. Upcoming links come
    /// soonest first, the others latest first; preview elections (keys above 10000) are left out.
    /// An election with no display-until date stops showing after its day.
    /// </summary>
    private static ElectionLinkRecords Links(DataStore store, string? stateK, Func<int, bool> concerns)
    {
        var today = DateTime.Today;
        bool InState(string rowStateK) => string.Equals(rowStateK, (stateK ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        var published = store.PublishedElections.Where(x => InState(x.StateK) && x.ElecK < 10000).ToList();
        var concerning = published.Where(x => concerns(x.ElecK)).ToList();
        ElectionLinkRecord Link(PublishedElectionRow x) => ElectionTables.Link(x.ElecK, x.Text, x.ElecDay);

        return new ElectionLinkRecords
        {
            FuturePublishedLinks = concerning.Where(x => x.ElecDay >= today)
                .OrderBy(x => x.ElecDay).Select(Link).ToList(),
            RecentPublishedLinks = concerning.Where(x => x.ElecDay < today && (x.DisplayUntilDate ?? x.ElecDay) >= today)
                .OrderByDescending(x => x.ElecDay).Select(Link).ToList(),
            PastPublishedLinks = concerning.Where(x => x.ElecDay < today && (x.DisplayUntilDate ?? x.ElecDay) < today)
                .OrderByDescending(x => x.ElecDay).Select(Link).ToList(),
            FutureCreatedLinks = store.CreatedElections
                .Where(x => InState(x.StateK) && x.ElecDay >= today && published.All(p => p.ElecK != x.ElecK))
                .OrderBy(x => x.ElecDay)
                .Select(x => ElectionTables.Link(x.ElecK, x.Text, x.ElecDay))
                .ToList(),
        };
    }
}
