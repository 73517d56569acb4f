/*
 * Declares the ISubscriberFormService implementation, whose constructor takes subscriber,
 * visit-contact, voter, voting-district, email-template, address, lookup and email services as its
 * parameters.
 */
using IVG.Data.Repositories.VgHistory;
using IVG.Libs.VotingDistricts;
using Microsoft.Extensions.Logging;
using IVG.Data.Repositories.VG;
using IVG.Data.Services;
using IVG.Libs.Services;

namespace jaldeRia.Shared.Services.SubscriberForm;
public class SubscriberFormService : ISubscriberFormService
{
    public SubscriberFormService(ISubscriberRepository _subscriberRepository, IVisitContactRepository _visitContactRepository, IVoterRepository _voterRepository, IVotingDistrictService _votingDistrictService, IEmailTemplateRepository _emailTemplateRepository, IAddressService _addressService,ILookupService _lookupService, IEmailService _emailService)
    {

    }
}
