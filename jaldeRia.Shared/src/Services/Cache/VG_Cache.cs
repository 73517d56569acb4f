/*
 * Passes every call through to an inner IAppCache, deep-cloning values on the way in and on the
 * way out. Add, Get, GetAsync and all four GetOrAdd overloads first record their key in one shared
 * list, under one lock, and then call the inner cache. Clear walks that list, removes each
 * recorded entry and starts a new list. TryGetValue and Remove never touch the list.
 */
using Force.DeepCloner;
using LazyCache;
using Microsoft.Extensions.Caching.Memory;

namespace jaldeRia.Shared.Services.Cache;


/// <summary>
/// Extends LazyCache's IAppCache with one operation that drops every entry the implementation has
/// tracked.
/// </summary>
public interface IClearableLazyCache : IAppCache
{
	void Clear();
}


/// <summary>
/// Wraps the cache so callers always get deep clones and never mutate the stored object; it also
/// records keys so Clear can remove them. The key list is a plain List guarded by a lock.
/// </summary>
public class VG_Cache : IClearableLazyCache
{
	private readonly IAppCache _appCache;
	/// <summary>
	/// Not readonly because Clear swaps in a fresh list. The Contains checks keep each key in it
	/// once, at the cost of a linear scan per call.
	/// </summary>
	private List<string> _cacheKeys = new();
	private readonly object _keysLock = new();

	public VG_Cache(IAppCache appCache)
	{
		_appCache = appCache;
	}

	public void Add<T>(string key, T item, MemoryCacheEntryOptions policy)
	{
		// The lock covers only the following if statement. The inner cache call after it runs
		// outside the lock, so only the key list is guarded.
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		// The cache stores a clone, so later changes the caller makes to item don't reach the
		// stored entry.
		_appCache.Add(key, item.DeepClone(), policy);
	}

	public T Get<T>(string key)
	{
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		return _appCache.Get<T>(key).DeepClone();
	}
	

	public async Task<T> GetAsync<T>(string key)
	{
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		return (await _appCache.GetAsync<T>(key)).DeepClone();
	}

	public bool TryGetValue<T>(string key, [System.Diagnostics.CodeAnalysis.UnscopedRef] out T value)
	{
		// Unlike the other reads, this path records no key, so Clear only removes this entry if
		// some other call recorded the key.
		var found = _appCache.TryGetValue(key, out value);
		value = value.DeepClone();

		return found;
	}

	public T GetOrAdd<T>(string key, Func<ICacheEntry, T> addItemFactory)
	{
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		// The inner cache returns the stored value or runs the factory. The result is then written
		// back as a new clone under the same key, and a second clone goes to the caller.
		var result = _appCache.GetOrAdd(key, addItemFactory);
		_appCache.Add(key, result.DeepClone());

		return result.DeepClone();
	}

	public T GetOrAdd<T>(string key, Func<ICacheEntry, T> addItemFactory, MemoryCacheEntryOptions policy)
	{
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		var result = _appCache.GetOrAdd(key, addItemFactory, policy);
		_appCache.Add(key, result.DeepClone(), policy);

		return result.DeepClone();
	}

	public async Task<T> GetOrAddAsync<T>(string key, Func<ICacheEntry, Task<T>> addItemFactory)
	{
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		var result = await _appCache.GetOrAddAsync(key, addItemFactory);
		_appCache.Add(key, result.DeepClone());

		return result.DeepClone();
	}

	public async Task<T> GetOrAddAsync<T>(string key, Func<ICacheEntry, Task<T>> addItemFactory, MemoryCacheEntryOptions policy)
	{
		lock (_keysLock)
		if(_cacheKeys.Contains(key) == false)
			_cacheKeys.Add(key);
		
		var result = await _appCache.GetOrAddAsync(key, addItemFactory, policy);
		// On a hit this also re-adds the entry, keeping the policy it was requested with.
		_appCache.Add(key, result.DeepClone(), policy);

		return result.DeepClone();
	}

	public void Remove(string key)
	{
		_appCache.Remove(key);
	}

	/// <summary>
	/// Removal happens while the lock is held, so no key can be recorded midway through the walk.
	/// Afterwards the list is replaced rather than emptied.
	/// </summary>
	public void Clear()
	{
		lock (_keysLock)
		{
			foreach (var cacheKey in _cacheKeys)
			{
				_appCache.Remove(cacheKey);
			}

			_cacheKeys = new List<string>();
		}

	}

	/// <summary>
	/// Both properties read straight through to the wrapped cache.
	/// </summary>
	public ICacheProvider CacheProvider => _appCache.CacheProvider;
	public CacheDefaults DefaultCachePolicy => _appCache.DefaultCachePolicy;
}
