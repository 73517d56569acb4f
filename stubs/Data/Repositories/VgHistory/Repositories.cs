// Stand-in for the maker's data library (IVG.Data.Repositories.VgHistory): the repositories of
// what visitors leave behind (voters, visits, subscribers, visit contacts). Reads take filter
// expressions over the entities (all must hold); upserts add a row or replace the row with the
// same key and return the row's key.

using System.Linq.Expressions;
using IVG.Data.Db.VgHistory;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgHistory;

namespace IVG.Data.Repositories.VgHistory;

public interface IVoterRepository
{
    Task<IEnumerable<VoterModel>> GetAsync(Expression<Func<VoterT, bool>> filter, string? includeProperties);

    /// <summary>The matching voters with only their recent visits loaded.</summary>
    Task<IEnumerable<VoterModel>> GetLimitedAsync(Expression<Func<VoterT, bool>> filter);

    Task<int> UpsertAsync(VoterModel voter);
}

public interface IVisitRepository
{
    Task<int> UpsertAsync(VisitModel visit);

    /// <summary>Records a page viewed during a visit.</summary>
    Task<int> InsertAsync(VisitPageModel visitPage);

    /// <summary>Records a race viewed during a visit.</summary>
    Task<int> InsertAsync(VisitRaceModel visitRace);
}

public interface IVisitContactRepository
{
    Task<int> UpsertAsync(VisitContactModel visitContact);
}

public interface ISubscriberRepository
{
    Task<IEnumerable<EmailListSubscriberModel>> GetAsync(List<Expression<Func<EmailListSubscriberT, bool>>> filters);

    Task<IEnumerable<EmailListSubscriberUpdatePendingModel>> GetAsync(List<Expression<Func<EmailListSubscriberUpdatePendingT, bool>>> filters);

    Task<int> UpsertAsync(EmailListSubscriberModel subscriber);

    Task<int> UpsertAsync(EmailListSubscriberUpdatePendingModel subscriberUpdatePending);

    Task<int> UpsertAsync(EmailListSubscriberMarketingEventModel subscriberMarketingEvent);

    Task<int> UpsertAsync(EmailListSubscriberPostcardMailingModel subscriberPostcardMailing);

    /// <summary>Adds the subscriber's partner row unless the same row is there already.</summary>
    Task<int> InsertAsync(EmailListSubscriberPartnerModel subscriberPartner);
}
