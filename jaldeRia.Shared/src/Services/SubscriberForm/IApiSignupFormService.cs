/*
 * Declares the lookups a sign-up form relies on: checking an email, normalizing an address, and
 * fetching forms, form locations and marketing events, each asynchronous and each able to return
 * null.
 */
using IVG.Data.Db.VgCache;
using IVG.Data.Db.VgHistory;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgCache;

namespace jaldeRia.Shared.Services.SubscriberForm;

public interface IApiSignupFormService
{
    Task<NeverBounceT?> CheckOneAsync(string email);
    Task<NormalizedAddressModel?> GetNormalizedAddress(string address);
    Task<SignupFormModel?> GetSignupForm(string signupFormK);
    Task<SignupFormLocationModel?> GetSignupFormLocation(int signupFormLocationK);
    Task<MarketingEventModel?> GetMarketingEvent(string marketingEventK);
    Task<SignupFormModel?> GetSignupFormByEvent(string marketingEventK);
}
