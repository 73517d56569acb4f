/*
 * Builds a cache key from owner.ToString(), the calling member's name filled in by
 * CallerMemberName, and the args as JSON, joined by dots.
 */
using IVG.Data.Libs.Extensions;
using System.Runtime.CompilerServices;

namespace jaldeRia.Shared.Utilities
{
    public static class CacheUtil
    {
        public static string MakeCacheKey(object owner, [CallerMemberName] string method = "", params object?[] args)
        {
            string callingClass = owner.ToString()!;
            return $"{callingClass}.{method}.{args?.ToJson()}";
        }
    }
}
