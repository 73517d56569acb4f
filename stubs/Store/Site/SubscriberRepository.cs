// Stand-in for the maker's data library (IVG.Data.Repositories.VgHistory.SubscriberRepository): the
// email-list subscribers, their pending changes and their marketing-event, postcard and partner
// records, kept in the in-memory store.

using System.Linq.Expressions;
using IVG.Data.Db.VgHistory;
using IVG.Data.Models.VgHistory;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VgHistory;

public class SubscriberRepository : ISubscriberRepository
{
    private readonly DataStore _store;

    public SubscriberRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<EmailListSubscriberModel>> GetAsync(List<Expression<Func<EmailListSubscriberT, bool>>> filters)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.Subscribers,
                    x => new EmailListSubscriberT { EmailListSubscriberK = x.EmailListSubscriberK, EmailAddress = x.EmailAddress }, filters)
                .OrderBy(x => x.EmailListSubscriberK)
                .Select(SiteQuery.Copy)
                .ToList();
            return Task.FromResult<IEnumerable<EmailListSubscriberModel>>(rows);
        }
    }

    public Task<IEnumerable<EmailListSubscriberUpdatePendingModel>> GetAsync(List<Expression<Func<EmailListSubscriberUpdatePendingT, bool>>> filters)
    {
        lock (_store.Sync)
        {
            var rows = SiteQuery.Where(_store.SubscriberUpdatesPending,
                    x => new EmailListSubscriberUpdatePendingT { EmailListSubscriberUpdatePendingK = x.EmailListSubscriberUpdatePendingK }, filters)
                .OrderBy(x => x.EmailListSubscriberUpdatePendingK)
                .Select(SiteQuery.Copy)
                .ToList();
            return Task.FromResult<IEnumerable<EmailListSubscriberUpdatePendingModel>>(rows);
        }
    }

    /// <summary>Adds the subscriber (a key of 0 gets the next free key, set on the given model) or
    /// replaces the subscriber with its key.</summary>
    public Task<int> UpsertAsync(EmailListSubscriberModel subscriber)
    {
        ArgumentNullException.ThrowIfNull(subscriber);
        lock (_store.Sync)
        {
            if (subscriber.EmailListSubscriberK == 0)
            {
                subscriber.EmailListSubscriberK = DataStore.NextKey(_store.Subscribers, x => x.EmailListSubscriberK);
            }

            Put(_store.Subscribers, subscriber, x => x.EmailListSubscriberK == subscriber.EmailListSubscriberK);
            return Task.FromResult(subscriber.EmailListSubscriberK);
        }
    }

    /// <summary>Adds the pending change (a key of 0 gets the next free key, set on the given
    /// model) or replaces the one with its key.</summary>
    public Task<int> UpsertAsync(EmailListSubscriberUpdatePendingModel subscriberUpdatePending)
    {
        ArgumentNullException.ThrowIfNull(subscriberUpdatePending);
        lock (_store.Sync)
        {
            if (subscriberUpdatePending.EmailListSubscriberUpdatePendingK == 0)
            {
                subscriberUpdatePending.EmailListSubscriberUpdatePendingK =
                    DataStore.NextKey(_store.SubscriberUpdatesPending, x => x.EmailListSubscriberUpdatePendingK);
            }

            Put(_store.SubscriberUpdatesPending, subscriberUpdatePending,
                x => x.EmailListSubscriberUpdatePendingK == subscriberUpdatePending.EmailListSubscriberUpdatePendingK);
            return Task.FromResult(subscriberUpdatePending.EmailListSubscriberUpdatePendingK);
        }
    }

    /// <summary>Adds the sign-up at the event, or replaces the subscriber's earlier sign-up at the
    /// same event; returns the subscriber's key.</summary>
    public Task<int> UpsertAsync(EmailListSubscriberMarketingEventModel subscriberMarketingEvent)
    {
        ArgumentNullException.ThrowIfNull(subscriberMarketingEvent);
        lock (_store.Sync)
        {
            Put(_store.SubscriberMarketingEvents, subscriberMarketingEvent,
                x => x.EmailListSubscriberK == subscriberMarketingEvent.EmailListSubscriberK
                     && string.Equals(x.MarketingEventK, subscriberMarketingEvent.MarketingEventK, StringComparison.OrdinalIgnoreCase));
            return Task.FromResult(subscriberMarketingEvent.EmailListSubscriberK);
        }
    }

    /// <summary>Adds the postcard request, or replaces the subscriber's earlier request for the
    /// same postcard; returns the subscriber's key.</summary>
    public Task<int> UpsertAsync(EmailListSubscriberPostcardMailingModel subscriberPostcardMailing)
    {
        ArgumentNullException.ThrowIfNull(subscriberPostcardMailing);
        lock (_store.Sync)
        {
            Put(_store.SubscriberPostcardMailings, subscriberPostcardMailing,
                x => x.EmailListSubscriberK == subscriberPostcardMailing.EmailListSubscriberK
                     && x.PostCardCreativeK == subscriberPostcardMailing.PostCardCreativeK);
            return Task.FromResult(subscriberPostcardMailing.EmailListSubscriberK);
        }
    }

    public Task<int> InsertAsync(EmailListSubscriberPartnerModel subscriberPartner)
    {
        ArgumentNullException.ThrowIfNull(subscriberPartner);
        lock (_store.Sync)
        {
            var exists = _store.SubscriberPartners.Any(x => x.EmailListSubscriberK == subscriberPartner.EmailListSubscriberK
                                                             && string.Equals(x.PartnerK, subscriberPartner.PartnerK, StringComparison.OrdinalIgnoreCase));
            if (!exists)
            {
                _store.SubscriberPartners.Add(SiteQuery.Copy(subscriberPartner));
            }

            return Task.FromResult(subscriberPartner.EmailListSubscriberK);
        }
    }

    private static void Put<T>(List<T> rows, T row, Predicate<T> sameRow)
    {
        var index = rows.FindIndex(sameRow);
        if (index >= 0)
        {
            rows[index] = SiteQuery.Copy(row);
        }
        else
        {
            rows.Add(SiteQuery.Copy(row));
        }
    }
}
