// Stand-in for the maker's data library (IVG.Data.Db._Customization.Contexts): makes database
// contexts, whose tables are read from the in-memory store the server loaded (DataStore.Current).

using IVG.Data.Db.Context;
using IVG.Data.Db.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Db._Customization.Contexts;

public static class DbContextFactory
{
    /// <summary>A new context of the given kind whose commands time out after the given number of
    /// seconds; the caller disposes it. (The store answers at once, so no command times out.)</summary>
    public static TContext NewContext<TContext>(int commandTimeoutSeconds) where TContext : IAsyncDisposable
    {
        var store = DataStore.Current;
        lock (store.Sync)
        {
            object context;
            if (typeof(TContext) == typeof(VGContext))
            {
                context = new VGContext
                {
                    StateElectionDataTs = new AsyncQueryable<StateElectionDataT>(store.StateElectionData.Select(x => new StateElectionDataT
                    {
                        StateK = x.StateK,
                        DoCoverFederalRaces = x.DoCoverFederalRaces,
                        DoCoverStatewideRaces = x.DoCoverStatewideRaces,
                        DoCoverStateLegislatureRaces = x.DoCoverStateLegislatureRaces,
                        CoverageBlurb = x.CoverageBlurb,
                        Translations = ElectionTables.Copy(x.Translations),
                    }).ToList()),
                    EndorserTs = new AsyncQueryable<EndorserT>(store.Endorsers.Select(x => new EndorserT { EndorserK = x.EndorserK }).ToList()),
                    VRatingOrgTs = new AsyncQueryable<VRatingOrgT>(store.RatingOrgs.Select(x => new VRatingOrgT { VRatingOrgK = x.VRatingOrgK }).ToList()),
                };
            }
            else if (typeof(TContext) == typeof(VgFinalContext))
            {
                var published = ElectionTables.Published(store);
                context = new VgFinalContext
                {
                    ElecFs = new AsyncQueryable<IVG.Data.Db.VgFinal.ElecF>(published.Elections),
                    RaceFs = new AsyncQueryable<IVG.Data.Db.VgFinal.RaceF>(published.Races),
                    CanFs = new AsyncQueryable<IVG.Data.Db.VgFinal.CanF>(published.Candidates),
                };
            }
            else if (typeof(TContext) == typeof(VgContribsContext))
            {
                context = new VgContribsContext();
            }
            else
            {
                throw new NotSupportedException($"No database context of the kind {typeof(TContext).Name}.");
            }

            return (TContext)context;
        }
    }
}
