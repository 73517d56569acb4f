// Stand-in for the maker's data library (IVG.Data.Db.Context): the database contexts, whose tables
// are queried directly with LINQ where no repository covers a query (e.g. the research stats).

using IVG.Data.Db.VG;
using IVG.Data.Db.VgFinal;

namespace IVG.Data.Db.Context;

/// <summary>The working voter-guide database.</summary>
public class VGContext : IAsyncDisposable
{
    public IQueryable<StateElectionDataT> StateElectionDataTs { get; init; } = Enumerable.Empty<StateElectionDataT>().AsQueryable();
    public IQueryable<EndorserT> EndorserTs { get; init; } = Enumerable.Empty<EndorserT>().AsQueryable();
    public IQueryable<VRatingOrgT> VRatingOrgTs { get; init; } = Enumerable.Empty<VRatingOrgT>().AsQueryable();

    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}

/// <summary>The published voter-guide database.</summary>
public class VgFinalContext : IAsyncDisposable
{
    public IQueryable<ElecF> ElecFs { get; init; } = Enumerable.Empty<ElecF>().AsQueryable();
    public IQueryable<RaceF> RaceFs { get; init; } = Enumerable.Empty<RaceF>().AsQueryable();
    public IQueryable<CanF> CanFs { get; init; } = Enumerable.Empty<CanF>().AsQueryable();

    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}

/// <summary>The campaign-contributions database.</summary>
public class VgContribsContext : IAsyncDisposable
{
    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}
