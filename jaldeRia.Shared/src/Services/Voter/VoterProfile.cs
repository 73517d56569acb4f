/*
 * Registers AutoMapper maps that carry voter and visit data from models to responses, responses to
 * requests, and requests back to models.
 */
using AutoMapper;
using IVG.Data.Models.VgHistory;
using jaldeRia.Shared.Services.Voter.Models;

namespace jaldeRia.Shared.Services.Voter
{
    public class VoterProfile : Profile
    {
        public VoterProfile()
        {
            CreateMap<VisitModel, VisitResponseModel>();

            CreateMap<VoterModel, VoterResponseModel>()
            .ForMember(dest => dest.HasAddress, opt => opt.MapFrom(src => src.mrLat != null))
            .AfterMap((src, dest) =>
            {
                // Takes the VisitK of the visit with the latest TimeStamp; with no visits the
                // result is 0.
                dest.mrVisitK = src.Visits.OrderByDescending(x => x.TimeStamp).FirstOrDefault()?.VisitK ?? 0;
            });

            CreateMap<VoterResponseModel, VoterRequestModel>();
            // These three members are mapped explicitly because their request and model names
            // differ.
            CreateMap<VoterRequestModel, VoterModel>()
            .ForMember(dest => dest.mrPartnerK, opt => opt.MapFrom(src => src.PartnerK))
            .ForMember(dest => dest.mrCulture, opt => opt.MapFrom(src => src.CultureInfoK))
            .ForMember(dest => dest.mrAddress, opt => opt.MapFrom(src => src.Address));
        }
    }
}
