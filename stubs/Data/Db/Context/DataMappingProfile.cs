// Stand-in for the maker's data library (IVG.Data.Db.Context): how the contexts' tables map onto
// the models the site projects them to (AutoMapper's ProjectTo).

using AutoMapper;
using IVG.Data.Db.VG;
using IVG.Data.Models.VG;

namespace IVG.Data.Db.Context;

public class DataMappingProfile : Profile
{
    public DataMappingProfile()
    {
        CreateMap<StateElectionDataT, USStateElectionDataLiteModel>()
            .ForMember(x => x.DoCoverFederalRaces, o => o.MapFrom(x => x.DoCoverFederalRaces ?? false))
            .ForMember(x => x.DoCoverStatewideRaces, o => o.MapFrom(x => x.DoCoverStatewideRaces ?? false))
            .ForMember(x => x.DoCoverStateLegislatureRaces, o => o.MapFrom(x => x.DoCoverStateLegislatureRaces ?? false));
    }
}
