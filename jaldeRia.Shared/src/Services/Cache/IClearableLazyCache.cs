/*
 * Extends LazyCache's IAppCache contract with one parameterless Clear method.
 */
using LazyCache;

namespace jaldeRia.Shared.Services.Cache;

public interface IClearableLazyCache: IAppCache
{
    public void Clear();
}
