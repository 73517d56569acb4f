/*
 * Resolves a voter from a request, creates or reconciles the stored voter record, records a visit
 * and returns a mapped response. CreateOrGetVoter looks the voter up by key, then by email, and
 * builds a new VoterModel with defaults if neither lookup finds one; otherwise it fills a blank
 * partner or culture and applies a changed address, culture or partner from the request. It
 * upserts the voter when anything changed, calls CreateOrUpdateVisit, then upserts again to store
 * LastVisit. Lookup errors are logged and treated as not found, so they lead to a new voter being
 * created.
 */
using AutoMapper;
using IVG.Data.Db.VgHistory;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VgHistory;
using IVG.Data.Repositories.VgHistory;
using IVG.Libs;
using jaldeRia.Shared.Services.Voter.Models;
using Microsoft.Extensions.Logging;
using IVG.Data.Libs.DbEnums;

namespace jaldeRia.Shared.Services.Voter;

public class VoterService : IVoterService {
    ILogger<VoterService> Logger;
    IVoterRepository VoterRepository;
    IVisitRepository VisitRepository;
    IMapper Mapper;

    public VoterService(ILogger<VoterService> logger, IVoterRepository voterRepository, IVisitRepository visitRepository, IMapper mapper)
    {
        this.Logger = logger;
        this.VoterRepository = voterRepository;
        this.VisitRepository = visitRepository;
        this.Mapper = mapper;
    }

    public async Task<VoterResponseModel> CreateOrGetVoter(VoterRequestModel request)
    {
        ArgumentNullException.ThrowIfNull(request);

        bool saveVoter = false;
        VoterModel? voter = null;
        try
        {
            // The voter key takes priority, and email is only tried when the key lookup yields
            // nothing, e.g. VoterK 5 with no matching row falls through to a search by Email.
            if (request.VoterK != null)
            {
                voter = await GetVoterModel(request.VoterK.Value);
            }

            if (voter == null)
            {
                try
                {
                    // An empty email makes GetVoterModelByEmail return null without a query, so a
                    // request with no matching key and no email creates a new voter.
                    voter = await GetVoterModelByEmail(request.Email ?? "");
                }
                catch (Exception ex)
                {
                    Log.SimpleError(ex, 0, 0);
                    voter = null;
                }
            }
        }
        catch (Exception ex)
        {
            Log.SimpleError(ex, 0, 0);
            voter = null;
        }

        if (voter == null)
        {
            // A new voter gets partner "iVG", culture "en-US" and address "", and an empty request
            // email is stored as null rather than "".
            voter = new VoterModel
            {
                FirstVisit = DateTime.UtcNow,
                LastVisit = DateTime.UtcNow,
                mrPartnerK = request.PartnerK ?? "iVG",
                Email = request.Email.IsNullOrEmpty() ? null : request.Email,
                mrAddress = request.Address ?? "",
                mrCulture = request.CultureInfoK ?? "en-US"
            };
            // Marks the voter for the upsert below, which runs before the visit is built from the
            // voter's fields.
            saveVoter = true;
        }
        else
        {
            // just using a voterK to query the DB isn't enough to prove the user is the same.
            // If the user generates an email response, we want to verify the votersk/email match.
            // the fields that matter are:
            //   - mrPartnerK,
            //      - if this is empty then set the mrPartnerK to IVG
            //   - Culture
            //      - if this is empty then set to en-US
            //   - Email
            //       - if this is empty -- don't think we need to check. It's either blank or not.
            //   - Address
            //       - if this is different, save it to the voter.
            //       - if this is empty then set to "". Or set to empty if it's null...

            if (voter.mrPartnerK.IsNullOrEmpty())
            {
                voter.mrPartnerK = "iVG";
                saveVoter = true;
            }

            if (voter.mrCulture.IsNullOrEmpty())
            {
                voter.mrCulture = "en-US";
                saveVoter = true;
            }

            // The address comparison ignores case, so an address differing only in case is not
            // rewritten, and an empty or null request address keeps the stored one.
            if (!(request.Address ?? "").IsNullOrEmpty() && voter.mrAddress.ToLower() != request.Address.ToLower())
            {
                voter.mrAddress = request.Address;
                saveVoter = true;
            }

            // A non-empty request culture replaces the stored one when they differ ignoring case,
            // e.g. stored "en-US" and request "es-US" becomes "es-US".
            if (!(request.CultureInfoK ?? "").IsNullOrEmpty())
            {
                if ((voter.mrCulture ?? "").ToLower() != request.CultureInfoK.ToLower())
                {
                    voter.mrCulture = request?.CultureInfoK;
                    saveVoter = true;
                }

            }

            // Partner keys are compared in upper case and stored upper-cased, so request "ivg"
            // against stored "iVG" changes nothing, while "abc" stores "ABC".
            if (!(request?.PartnerK ?? "").IsNullOrEmpty() && voter.mrPartnerK.ToUpper() != request.PartnerK.ToUpper())
            {
                voter.mrPartnerK = request.PartnerK.ToUpper();
                saveVoter = true;
            }
        }

        if (saveVoter)
        {
            await VoterRepository.UpsertAsync(voter);
            // This event is logged on every save, updates included, because it runs whenever
            // saveVoter is set.
            await Log.EventAsync(0, 0, Event.WritingConfiguration, $"Creating a new voter [{voter.VoterK}].");
        }
        // Copies the voter's culture into the request when it had none, so CreateOrUpdateVisit
        // sees that culture.
        request.CultureInfoK = request.CultureInfoK ?? voter.mrCulture; // CultureK should never be null anymore.

        VisitModel? visit = null;
        try
        {
            // Visit errors are logged and swallowed; the voter is still saved and returned, and
            // LastVisit falls back to the current time.
            visit = await CreateOrUpdateVisit(voter, request);

        }
        catch (Exception ex)
        {
            Log.SimpleError(ex, 0, 0); // not worried
        }

        if (visit != null)
        {
            // Skips the add when CreateOrUpdateVisit returned a visit already in the voter's
            // collection.
            if (!voter.Visits.Contains(visit))
            {
                voter.Visits.Add(visit);
            }
        }

        voter.LastVisit = visit?.TimeStamp ?? DateTime.UtcNow;
        // This second upsert runs on every call, even when nothing else changed, so LastVisit is
        // always persisted.
        await VoterRepository.UpsertAsync(voter); // save LastVisit data...

        return Mapper.Map<VoterResponseModel>(voter);
    }

    public async Task<VoterResponseModel> GetVoter(int voterK)
    {
        VoterModel? voter = null;

        // NullVoterK skips the query, and the mapper is then given null.
        if (voterK != VoterResponseModel.NullVoterK)
        {
            try
            {
                voter = await GetVoterModel(voterK);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error loading Voter from DB using voterK {voterK}", voterK);
            }
        }

        return Mapper.Map<VoterResponseModel>(voter);
    }

    /// <summary>
    /// Returns null for NullVoterK, for no match, or for a repository error, which is logged rather
    /// than thrown.
    /// </summary>
    private async Task<VoterModel?> GetVoterModel(int voterK)
    {
        VoterModel? voter = null;

        if (voterK != VoterResponseModel.NullVoterK)
        {
            try
            {
                // If several rows match, the first one the repository returns is used.
                voter = (await VoterRepository.GetLimitedAsync(x => x.VoterK == voterK)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error loading Voter from DB using voterK {voterK}", voterK);
            }
        }
        return voter;
    }

    private async Task<VoterModel?> GetVoterModelByEmail(string emailAddress)
    {
        VoterModel? voter = null;
        if (!emailAddress.IsNullOrEmpty())
        {
            try
            {
                voter = (await VoterRepository.GetLimitedAsync(x => x.Email == emailAddress)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error loading Voter from DB using emailAddress {emailAddress}", emailAddress);
            }
        }
        return voter;
    }

    public async Task<VoterResponseModel> UpsertVoter(VoterRequestModel voterRequest)
    {
        ArgumentNullException.ThrowIfNull(voterRequest);

        // The request is mapped straight onto a VoterModel with none of CreateOrGetVoter's
        // defaulting, then reloaded by the key UpsertAsync returns, so the response reflects what
        // the repository holds.
        VoterModel model = Mapper.Map<VoterModel>(voterRequest);
        var voterK = await VoterRepository.UpsertAsync(model);
        VoterModel? voter = await GetVoterModel(voterK);
        return Mapper.Map<VoterResponseModel>(voter);
    }

    /// <summary>
    /// Reuses the newest visit for the voter's partner that is from today (UTC) or within the last
    /// six hours, so a visit at 23:00 UTC still matches at 03:00 UTC the next day.
    /// </summary>
    private async Task<VisitModel> CreateOrUpdateVisit(VoterModel voter, VoterRequestModel request)
    {
        VisitModel? thisVisit = null;

        if (thisVisit == null)
        {
            thisVisit = voter.Visits.Where(x => x.PartnerK == voter.mrPartnerK && (x.TimeStamp.Date == DateTime.UtcNow.Date || x.TimeStamp > DateTime.UtcNow.AddHours(-6))).OrderByDescending(x => x.TimeStamp).FirstOrDefault();
        }

        // A new visit defaults its partner to "IVG", its referral type to "" and its culture to
        // "en-US", and passes the IP through Left(45, true).
        if (thisVisit == null)
        {
            // does not have a visit for this date and this platform....
            thisVisit = new VisitModel
            {
                VoterK = voter.VoterK,
                EmailListSubscriberK = request.SubscriberK,
                MatchedAddr = voter.mrMatchedAddr,
                PartnerK = voter.mrPartnerK ?? "IVG",
                ReferralType = request.ReferralType ?? "",
                Browser = request.UserAgent,
                ReferringURL = request.ReferringURL,
                IP = request.IP.Left(45, true),
                IsBot = request.IsBot,
                TimeStamp = DateTime.UtcNow,
                Culture = request.CultureInfoK ?? "en-US",
            };
        }

        // do we have a subscriber?
        if (thisVisit.EmailListSubscriberK != request.SubscriberK)
        {
            // On a reused visit the request's subscriber key replaces the stored one, even when
            // the new key is null.
            thisVisit.EmailListSubscriberK = request.SubscriberK;
        }

        // Bot visits are not upserted here, but they are still returned to CreateOrGetVoter.
        if (!request.IsBot)
        {
            await VisitRepository.UpsertAsync(thisVisit);
        }
        return thisVisit;
    }

}
