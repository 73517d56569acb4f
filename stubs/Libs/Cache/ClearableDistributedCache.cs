// Stand-in for the site's shared (Redis) distributed cache: entries are kept in this process's
// memory with the absolute and sliding expiry the callers ask for, and the whole cache can be
// flushed, as the maintenance reset does with the Redis instance.

using System.Collections.Concurrent;
using Microsoft.Extensions.Caching.Distributed;

namespace IVG.Libs.Cache;

public class ClearableDistributedCache : IDistributedCache
{
    private sealed class Entry
    {
        public required byte[] Value { get; init; }
        public DateTimeOffset? AbsoluteExpiration { get; init; }
        public TimeSpan? SlidingExpiration { get; init; }
        public DateTimeOffset LastRead { get; set; }

        public bool IsExpired(DateTimeOffset now) =>
            (AbsoluteExpiration != null && now >= AbsoluteExpiration)
            || (SlidingExpiration != null && now - LastRead >= SlidingExpiration);
    }

    private readonly ConcurrentDictionary<string, Entry> _entries = new(StringComparer.Ordinal);

    /// <summary>Drops every entry.</summary>
    public void Clear() => _entries.Clear();

    public byte[]? Get(string key)
    {
        var now = DateTimeOffset.UtcNow;
        if (!_entries.TryGetValue(key, out var entry))
        {
            return null;
        }

        if (entry.IsExpired(now))
        {
            _entries.TryRemove(key, out _);
            return null;
        }

        entry.LastRead = now;
        return entry.Value;
    }

    public Task<byte[]?> GetAsync(string key, CancellationToken token = default) => Task.FromResult(Get(key));

    public void Set(string key, byte[] value, DistributedCacheEntryOptions options)
    {
        ArgumentNullException.ThrowIfNull(value);
        var now = DateTimeOffset.UtcNow;
        // An absolute expiry that is already past is stored here, so the entry is simply expired
        // on its first read, whereas the Redis cache throws ArgumentOutOfRangeException for it.
        var absolute = options.AbsoluteExpiration;
        if (options.AbsoluteExpirationRelativeToNow != null)
        {
            absolute = now + options.AbsoluteExpirationRelativeToNow.Value;
        }

        _entries[key] = new Entry
        {
            Value = value,
            AbsoluteExpiration = absolute,
            SlidingExpiration = options.SlidingExpiration,
            LastRead = now,
        };
    }

    public Task SetAsync(string key, byte[] value, DistributedCacheEntryOptions options, CancellationToken token = default)
    {
        Set(key, value, options);
        return Task.CompletedTask;
    }

    public void Refresh(string key) => Get(key);

    public Task RefreshAsync(string key, CancellationToken token = default)
    {
        Get(key);
        return Task.CompletedTask;
    }

    public void Remove(string key) => _entries.TryRemove(key, out _);

    public Task RemoveAsync(string key, CancellationToken token = default)
    {
        Remove(key);
        return Task.CompletedTask;
    }
}
