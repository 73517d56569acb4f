// Stand-in for the maker's data library (IVG.Data.Db): the stored procedures the site calls.

using IVG.Data.Records.VGFinal;

namespace IVG.Data.Db;

public static class StoredProcedures
{
    /// <summary>The links to a state's elections: upcoming published, recent published, past
    /// published and upcoming created (not yet published) ones.</summary>
    public static Task<ElectionLinkRecords> GetElectionLinksForState(string stateK)
    {
        throw new NotImplementedException("in-memory store pending");
    }

    /// <summary>The same links for the elections that concern one address in the given year's
    /// districts.</summary>
    public static Task<ElectionLinkRecords> GetElectionLinksForAddress(string stateK, string normalizedAddress, string year)
    {
        throw new NotImplementedException("in-memory store pending");
    }
}
