// Stand-in for the maker's data library (IVG.Data.Libs.Extensions): extension methods on any
// object and on collections.

using System.Collections;
using Newtonsoft.Json;

namespace IVG.Data.Libs.Extensions;

public static class ObjectExtensions
{
    /// <summary>The object as JSON (Newtonsoft), on one line; reference loops are left out.</summary>
    public static string ToJson(this object? value)
    {
        return value.ToJson(ReferenceLoopHandling.Ignore, Formatting.None);
    }

    /// <summary>The object as JSON (Newtonsoft) with the given loop handling and formatting.</summary>
    public static string ToJson(this object? value, ReferenceLoopHandling referenceLoopHandling, Formatting formatting)
    {
        return JsonConvert.SerializeObject(value, formatting, new JsonSerializerSettings
        {
            ReferenceLoopHandling = referenceLoopHandling,
        });
    }

    /// <summary>True when the collection is null or has no item.</summary>
    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? items)
    {
        return items == null || !items.Any();
    }

    /// <summary>True when the collection is null or has no item.</summary>
    public static bool IsNullOrEmpty(this IEnumerable? items)
    {
        if (items == null)
        {
            return true;
        }

        var enumerator = items.GetEnumerator();
        try
        {
            return !enumerator.MoveNext();
        }
        finally
        {
            (enumerator as IDisposable)?.Dispose();
        }
    }
}
