// Stand-in for the maker's data library (IVG.Data.Repositories.PFL): the repository of the
// pray-for-leaders sign-ups and of the "how did you hear of us" choices of their form, kept in the
// in-memory store.

using IVG.Data.Models.PFL;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.PFL;

public interface IPflRepository
{
    /// <summary>The choices of "how did you hear of us", in their order.</summary>
    Task<IEnumerable<HowFoundModel>> GetHowFoundAsync();

    /// <summary>Puts the person on the prayer list; an address already on it (in any case) has its
    /// sign-up replaced. Returns the stored sign-up with its key. Throws an ArgumentException for a
    /// malformed email address.</summary>
    Task<PflSubscriberModel> SubscribeAsync(PflSubscriberModel subscriber);

    /// <summary>Takes the address (in any case) off the prayer list; returns the address.</summary>
    Task<string> UnsubscribeAsync(string emailAddress);
}

public class PflRepository : IPflRepository
{
    private readonly DataStore _store;

    public PflRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<HowFoundModel>> GetHowFoundAsync()
    {
        lock (_store.Sync)
        {
            var rows = _store.HowFounds.OrderBy(x => x.Sort).ThenBy(x => x.HowFoundK).Select(SiteQuery.Copy).ToList();
            return Task.FromResult<IEnumerable<HowFoundModel>>(rows);
        }
    }

    public Task<PflSubscriberModel> SubscribeAsync(PflSubscriberModel subscriber)
    {
        ArgumentNullException.ThrowIfNull(subscriber);
        if (!IVG.Libs.EmailUtil.IsValidEmail(subscriber.EmailAddress))
        {
            throw new ArgumentException($"\"{subscriber.EmailAddress}\" is not an email address.", nameof(subscriber));
        }

        lock (_store.Sync)
        {
            var row = SiteQuery.Copy(subscriber);
            row.EmailAddress = row.EmailAddress.Trim();
            var index = _store.PflSubscribers.FindIndex(x => SameAddress(x.EmailAddress, row.EmailAddress));
            if (index >= 0)
            {
                row.PflSubscriberK = _store.PflSubscribers[index].PflSubscriberK;
                _store.PflSubscribers[index] = row;
            }
            else
            {
                row.PflSubscriberK = DataStore.NextKey(_store.PflSubscribers, x => x.PflSubscriberK);
                _store.PflSubscribers.Add(row);
            }

            return Task.FromResult(SiteQuery.Copy(row));
        }
    }

    public Task<string> UnsubscribeAsync(string emailAddress)
    {
        var address = (emailAddress ?? "").Trim();
        lock (_store.Sync)
        {
            _store.PflSubscribers.RemoveAll(x => SameAddress(x.EmailAddress, address));
        }

        return Task.FromResult(address);
    }

    private static bool SameAddress(string? a, string? b) =>
        string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
}
