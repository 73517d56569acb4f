// Stand-in for the maker's database: the tables of a database context as queries that can also be
// read asynchronously (as Entity Framework's ToListAsync reads them), run in memory over the
// store's rows.

using System.Collections;
using System.Linq.Expressions;

namespace jaldeRia.Stubs;

/// <summary>
/// An in-memory query whose results can be enumerated synchronously or asynchronously; every query
/// made from it (Where, Select, a projection) is one as well.
/// </summary>
public sealed class AsyncQueryable<T> : EnumerableQuery<T>, IQueryable<T>, IAsyncEnumerable<T>
{
    public AsyncQueryable(IEnumerable<T> rows) : base(rows)
    {
    }

    public AsyncQueryable(Expression expression) : base(expression)
    {
    }

    IQueryProvider IQueryable.Provider => new AsyncQueryProvider(this);

    public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        return new Enumerator(((IEnumerable<T>)this).GetEnumerator(), cancellationToken);
    }

    private sealed class Enumerator(IEnumerator<T> inner, CancellationToken cancellationToken) : IAsyncEnumerator<T>
    {
        public T Current => inner.Current;

        public ValueTask<bool> MoveNextAsync()
        {
            cancellationToken.ThrowIfCancellationRequested();
            return ValueTask.FromResult(inner.MoveNext());
        }

        public ValueTask DisposeAsync()
        {
            inner.Dispose();
            return ValueTask.CompletedTask;
        }
    }
}

internal sealed class AsyncQueryProvider(IQueryProvider inner) : IQueryProvider
{
    public IQueryable CreateQuery(Expression expression)
    {
        var elementType = expression.Type.GetInterfaces().Append(expression.Type)
            .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            .GetGenericArguments()[0];
        return (IQueryable)Activator.CreateInstance(typeof(AsyncQueryable<>).MakeGenericType(elementType), expression)!;
    }

    public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new AsyncQueryable<TElement>(expression);

    public object? Execute(Expression expression) => inner.Execute(expression);

    public TResult Execute<TResult>(Expression expression) => inner.Execute<TResult>(expression);
}
