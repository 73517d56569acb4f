// Registers the election stand-ins: the repositories of the working and published election data,
// the lookups, address normalization, voting districts, the IP geocoding stand-in and the mapping
// of the database contexts' tables.

using IVG.Data.Db.Context;
using IVG.Data.Services;
using IVG.Libs.RadarAPI;
using IVG.Libs.Services;
using IVG.Libs.VotingDistricts;
using Microsoft.Extensions.DependencyInjection;

namespace jaldeRia.Stubs;

public static partial class StubServiceCollectionExtensions
{
    static partial void AddElectionStandIns(IServiceCollection services)
    {
        services.AddSingleton<ILookupService, LookupService>();

        services.AddScoped<IVG.Data.Repositories.VG.IElectionRepository, IVG.Data.Repositories.VG.InMemoryElectionRepository>();
        services.AddScoped<IVG.Data.Repositories.VG.IRaceRepository, IVG.Data.Repositories.VG.InMemoryRaceRepository>();
        services.AddScoped<IVG.Data.Repositories.VG.IPersRepository, IVG.Data.Repositories.VG.InMemoryPersRepository>();

        services.AddScoped<IVG.Data.Repositories.VgFinal.IElectionRepository, IVG.Data.Repositories.VgFinal.InMemoryElectionRepository>();
        services.AddScoped<IVG.Data.Repositories.VgFinal.IRaceRepository, IVG.Data.Repositories.VgFinal.InMemoryRaceRepository>();
        services.AddScoped<IVG.Data.Repositories.VgFinal.ICandidateRepository, IVG.Data.Repositories.VgFinal.InMemoryCandidateRepository>();
        services.AddScoped<IVG.Data.Repositories.VgFinal.IBallotMeasureRepository, IVG.Data.Repositories.VgFinal.InMemoryBallotMeasureRepository>();

        services.AddScoped<IAddressService, AddressService>();
        services.AddScoped<IVotingDistrictService, VotingDistrictService>();
        services.AddSingleton<RadarIpGeocodeStandIn>();

        services.AddAutoMapper(typeof(DataMappingProfile).Assembly);
    }
}
