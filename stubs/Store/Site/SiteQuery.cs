// Stand-in for the maker's database: what its queries do for the site's stand-in repositories —
// apply the filter expressions a service hands over (all must hold), page the result, and hand
// out copies so a caller's changes reach the store only through an upsert.

using System.Linq.Expressions;
using IVG.Data.Models;
using Newtonsoft.Json;

namespace jaldeRia.Stubs;

internal static class SiteQuery
{
    private static readonly JsonSerializerSettings CopySettings = new()
    {
        ObjectCreationHandling = ObjectCreationHandling.Replace,
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
    };

    /// <summary>
    /// The rows whose entity (made by <paramref name="toEntity"/>) meets every filter; all rows
    /// when there is no filter.
    /// </summary>
    public static List<TRow> Where<TRow, TEntity>(IEnumerable<TRow> rows, Func<TRow, TEntity> toEntity,
        IEnumerable<Expression<Func<TEntity, bool>>?>? filters)
    {
        var tests = (filters ?? Enumerable.Empty<Expression<Func<TEntity, bool>>?>())
            .Where(x => x != null)
            .Select(x => ((Expression<Func<TEntity, bool>>)CaseInsensitiveText.Instance.Visit(x!)).Compile())
            .ToList();

        return rows.Where(row =>
        {
            if (tests.Count == 0)
            {
                return true;
            }

            var entity = toEntity(row);
            return tests.All(test => Holds(test, entity));
        }).ToList();
    }

    /// <summary>
    /// Compares texts with = and &lt;&gt; as the database's collation does: without regard to case.
    /// </summary>
    private sealed class CaseInsensitiveText : ExpressionVisitor
    {
        public static readonly CaseInsensitiveText Instance = new();

        private static readonly System.Reflection.MethodInfo EqualsIgnoringCase =
            typeof(string).GetMethod(nameof(string.Equals), new[] { typeof(string), typeof(string), typeof(StringComparison) })!;

        protected override Expression VisitBinary(BinaryExpression node)
        {
            if ((node.NodeType == ExpressionType.Equal || node.NodeType == ExpressionType.NotEqual)
                && node.Left.Type == typeof(string) && node.Right.Type == typeof(string))
            {
                Expression equals = Expression.Call(EqualsIgnoringCase, Visit(node.Left), Visit(node.Right),
                    Expression.Constant(StringComparison.OrdinalIgnoreCase));
                return node.NodeType == ExpressionType.Equal ? equals : Expression.Not(equals);
            }

            return base.VisitBinary(node);
        }
    }

    /// <summary>
    /// A filter that reads a text the row does not have (a null navigation or value, as a
    /// database's null in a comparison) does not hold.
    /// </summary>
    private static bool Holds<TEntity>(Func<TEntity, bool> test, TEntity entity)
    {
        try
        {
            return test(entity);
        }
        catch (NullReferenceException)
        {
            return false;
        }
    }

    /// <summary>
    /// One page of the rows (pages numbered from 1, a page below 1 is the first), with the count
    /// of all of them.
    /// </summary>
    public static PagedResults<T> Page<T>(IReadOnlyCollection<T> rows, int page, int pageSize)
    {
        var skip = Math.Max(0, (page - 1) * (long)pageSize);
        return new PagedResults<T>
        {
            Results = rows.Skip((int)Math.Min(skip, int.MaxValue)).Take(Math.Max(0, pageSize)).ToList(),
            TotalCount = rows.Count,
            Page = page,
            PageSize = pageSize,
        };
    }

    /// <summary>A copy of the value that shares nothing with it.</summary>
    public static T Copy<T>(T value)
    {
        if (value == null)
        {
            return value;
        }

        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, CopySettings), CopySettings)!;
    }
}
