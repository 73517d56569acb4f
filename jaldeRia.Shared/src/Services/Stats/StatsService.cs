/*
 * Builds research statistics for the requested years: one entry per year, plus an overall summary.
 * 2024 gets fixed projected figures, with its covered-state lists read from state election data.
 * 2022 gets fixed figures and a fixed state list. Every other requested year gets a race count
 * from the final election data. A last summary entry holds database totals, some fixed counts, and
 * state data projected through AutoMapper.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using IVG.Data.Db._Customization.Contexts;
using IVG.Data.Db.Context;
using IVG.Data.Db.VG;
using IVG.Data.Db.VgFinal;
using IVG.Data.Models.VG;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace jaldeRia.Shared.Services.Stats
{
    // UsState lives in jaldeRia.Shared.Utilities.Const; without this alias "Const" below would
    // name the jaldeRia.Shared.Const namespace, which holds only the API routes.
    using Const = jaldeRia.Shared.Utilities.Const;

    public class StatsService : IStatsService
    {
        public StatsService(IMapper mapper)
        {
            _mapper = mapper;
        }
        private IMapper _mapper;

        public async Task<IEnumerable<IVG_ResearchStats>> GetResearchStats(QueryResearchStatsRequest request)
        {
            // The contexts are created for each call and disposed when the method returns, so
            // every query against them has to run before then.
            await using var vgContext = DbContextFactory.NewContext<VGContext>(300);
            await using var vgFinalContext = DbContextFactory.NewContext<VgFinalContext>(300);
            await using var vgContribsContext = DbContextFactory.NewContext<VgContribsContext>(300);

            List<IVG_ResearchStats> results = new();

            // Entries come back in this order: 2024, then 2022, then the other requested years in
            // request order, then the summary. Callers should therefore pick entries by Year
            // rather than by position.
            if (request.Years.Contains(2024))
            {
                // A state counts for legislative coverage only when both coverage flags are true,
                // and a null flag counts as false. Each StateK string is parsed into a UsState by
                // name, which throws ArgumentException for a name that is not a member. Because
                // Select is lazy, that parse runs when the sequence is first enumerated.
                results.Add(new IVG_ResearchStats
                {
                    Year = 2024,
                    ProjectedPanelistsNeeded = 1000,
                    ProjectedCandidatesResearched = 13000,
                    ProjectedRacesCovered = 5400,
                    ProjectedHoursResearch = 54000,
                    ProjectedVotersInformed = 12_000_000,
                    ProjectedStatesCoveredLegislatively = (await vgContext.StateElectionDataTs.Where(s =>
                        (s.DoCoverStatewideRaces ?? false) && (s.DoCoverStateLegislatureRaces ?? false)).Select(s => s.StateK).ToListAsync()).Select(Enum.Parse<Const.UsState>),
                    ProjectedStatesCoveredStatewide = (await vgContext.StateElectionDataTs.Where(s =>
                        (s.DoCoverStatewideRaces ?? false)).Select(s => s.StateK).ToListAsync()).Select(Enum.Parse<Const.UsState>),
                });
            }

            // For 2022 the legislative list is fixed rather than queried, and no statewide list is
            // set.
            if (request.Years.Contains(2022))
                results.Add(new IVG_ResearchStats
                {
                    Year = 2022,
                    RacesCovered = 5190,
                    HoursResearch = 52000,
                    VotersInformed = 6_800_000,
                    StatesCoveredLegislatively = new List<Const.UsState>
                    {
                        Const.UsState.AL,
                        Const.UsState.AK,
                        Const.UsState.AZ,
                        Const.UsState.CO,
                        Const.UsState.FL,
                        Const.UsState.GA,
                        Const.UsState.IN,
                        Const.UsState.IA,
                        Const.UsState.KS,
                        Const.UsState.KY,
                        Const.UsState.MI,
                        Const.UsState.MN,
                        Const.UsState.MO,
                        Const.UsState.MT,
                        Const.UsState.NE,
                        Const.UsState.NV,
                        Const.UsState.NM,
                        Const.UsState.NC,
                        Const.UsState.OH,
                        Const.UsState.OK,
                        Const.UsState.PA,
                        Const.UsState.SC,
                        Const.UsState.TN,
                        Const.UsState.TX,
                        Const.UsState.WA,
                        Const.UsState.WI,
                        Const.UsState.WY
                    }
                });

            // Except drops 2024 and 2022 and also removes duplicate years, so Years {2020, 2022,
            // 2020} gives a single 2020 entry. AddRange enumerates the Select right away, so each
            // year's count query runs here while the contexts are still open. Distinct on RaceK
            // counts each race once per year.
            results.AddRange(request.Years.Except(new[] { 2024, 2022 })
                .Select(requestYear => new IVG_ResearchStats
                    {
                        Year = requestYear,
                        RacesCovered = vgFinalContext.RaceFs
                            .Join(vgFinalContext.ElecFs, r => r.ElecK, e => e.ElecK, (r, e) => new { r, e })
                            .Where(h => h.e.ElecDay.Year == requestYear).Select(h => h.r.RaceK).Distinct().Count()
                    }
                ));

            // This entry is added on every call. When Years is empty it is the only entry
            // returned.
            results.Add(new IVG_ResearchStats
            {
                DonationRecords = 277_000_000,
                CandidatesResearched = vgFinalContext.CanFs.Count(),
                RacesCovered = vgFinalContext.RaceFs.Count(),
                EndorsementsSourced = vgContext.EndorserTs.Count(),
                ScoreCards = vgContext.VRatingOrgTs.Count(),
                StateStats = await vgContext.StateElectionDataTs.ProjectTo<USStateElectionDataLiteModel>(_mapper.ConfigurationProvider).ToListAsync(),
                Panelists = 850,
            });

            return results;
        }
    }
}
