// Stand-in for the maker's data library (IVG.Data.Db._Customization.Contexts): makes database
// contexts.

using IVG.Data.Db.Context;

namespace IVG.Data.Db._Customization.Contexts;

public static class DbContextFactory
{
    /// <summary>A new context of the given kind whose commands time out after the given number of
    /// seconds; the caller disposes it.</summary>
    public static TContext NewContext<TContext>(int commandTimeoutSeconds) where TContext : IAsyncDisposable
    {
        throw new NotImplementedException("in-memory store pending");
    }
}
