// Stand-in for the maker's data library (IVG.Data.Repositories.VG.SignupFormRepository): the
// sign-up forms, the forms used at each place of the site and the marketing events, read from the
// in-memory store.

using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VG;

public class SignupFormRepository : ISignupFormRepository
{
    private readonly DataStore _store;

    public SignupFormRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The form with the key (in any case); null when there is none.</summary>
    public Task<SignupFormModel> GetByIDAsync(string signupFormK)
    {
        lock (_store.Sync)
        {
            return Task.FromResult(FindForm(signupFormK)!);
        }
    }

    /// <summary>The forms of the place with the key; null when there is none.</summary>
    public Task<SignupFormLocationModel?> GetLocationByIDAsync(int signupFormLocationK)
    {
        lock (_store.Sync)
        {
            var row = _store.SignupFormLocations.FirstOrDefault(x => x.SignupFormLocationK == signupFormLocationK);
            return Task.FromResult(row == null ? null : SiteQuery.Copy(row));
        }
    }

    /// <summary>The marketing event with the key (in any case); null when there is none.</summary>
    public Task<MarketingEventModel?> GetMarketingEventByIDAsync(string marketingEventK)
    {
        lock (_store.Sync)
        {
            var row = FindEvent(marketingEventK);
            return Task.FromResult(row == null ? null : SiteQuery.Copy(row));
        }
    }

    /// <summary>The form that the marketing event signs people up with; null when the event or its
    /// form is missing.</summary>
    public Task<SignupFormModel?> GetByMarketingEventAsync(string marketingEventK)
    {
        lock (_store.Sync)
        {
            var marketingEvent = FindEvent(marketingEventK);
            return Task.FromResult(marketingEvent == null ? null : FindForm(marketingEvent.SignupFormK));
        }
    }

    private SignupFormModel? FindForm(string? signupFormK)
    {
        var row = _store.SignupForms.FirstOrDefault(x => string.Equals(x.SignupFormK, signupFormK?.Trim(), StringComparison.OrdinalIgnoreCase));
        return row == null ? null : SiteQuery.Copy(row);
    }

    private MarketingEventModel? FindEvent(string? marketingEventK)
    {
        return _store.MarketingEvents.FirstOrDefault(x => string.Equals(x.MarketingEventK, marketingEventK?.Trim(), StringComparison.OrdinalIgnoreCase));
    }
}
