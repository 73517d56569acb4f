/*
 * AutoMapper profile mapping EmailListSubscriberModel entities to EmailSubscriberResponse by
 * matching property names.
 */
using AutoMapper;
using IVG.Data.Models.VgHistory;

namespace jaldeRia.Shared.Services.Subscriber.Models;
public class SubscriberProfile : Profile
{
    public SubscriberProfile()
    {
        // entity to dto
        CreateMap<EmailListSubscriberModel, EmailSubscriberResponse>();
    }
}
