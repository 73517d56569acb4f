/*
 * Async subscribe from a form model, a list of how-found options, and unsubscribe by email
 * returning a string.
 */
using IVG.Data.Models.PFL;

namespace jaldeRia.Shared.Services.PrayForLeaders;

public interface IPrayForLeadersApiService
{
    public Task SubscribePfl(PrayForLeadersFormModel request);
    public Task<IEnumerable<HowFoundModel>> GetHowFound();
    Task<string> UnsubscribePfl(string email);
}
