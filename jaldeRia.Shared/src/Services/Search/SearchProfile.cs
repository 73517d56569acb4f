/*
 * Builds the AutoMapper maps that turn candidate, ballot measure and election records into search
 * response objects. The candidate and ballot measure maps copy election fields from the nested
 * election and then fill in the state name and election title after mapping. The election map
 * builds a list of race counts per office level, and a ballot measure count.
 */
using AutoMapper;

using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;
using IVG.Data.Services;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities;

namespace jaldeRia.Shared.Services.Search;

public class SearchProfile : Profile
{
  public SearchProfile()
  {


    // The second AfterMap reads dest.ElectionStateName, which the first AfterMap sets, so the two
    // must keep this order or the title is built from an empty name.
    CreateMap<CandidateModel, SearchCandidateResponse>()
      .ForMember(dest => dest.ElectionStateK, opt => opt.MapFrom(src => src.Race.Election.StateK))
      .ForMember(dest => dest.RaceName, opt => opt.MapFrom(src => src.Race.Text))
      .ForMember(dest => dest.ElecK, opt => opt.MapFrom(src => src.Race.Election.ElecK))
      .ForMember(dest => dest.ElecDay, opt => opt.MapFrom(src => src.Race.Election.ElecDay))
      .AfterMap((src, dest) => dest.ElectionStateName = LookupStatic.GetUsStateFromStateK(src.Race.Election.StateK).Text)
      .AfterMap((src, dest) => dest.ElectionName = DisplayRules.GetElectionTitle(dest.ElectionStateName, src.Race.Election.StateK, src.Race.Election.ShortName))
      ;


    CreateMap<BallotMeasureModel, SearchBallotMeasureResponse>()
      .ForMember(dest => dest.BallotMeasureText, opt => opt.MapFrom(src => src.Text))
      .ForMember(dest => dest.ElectionStateK, opt => opt.MapFrom(src => src.Election.StateK))
      .ForMember(dest => dest.ElecK, opt => opt.MapFrom(src => src.Election.ElecK))
      .ForMember(dest => dest.ElecDay, opt => opt.MapFrom(src => src.Election.ElecDay))
      .AfterMap((src, dest) => dest.ElectionStateName = LookupStatic.GetUsStateFromStateK(src.Election.StateK).Text)
      .AfterMap((src, dest) => dest.ElectionName = DisplayRules.GetElectionTitle(dest.ElectionStateName, src.Election.StateK, src.Election.ShortName))
      ;


    CreateMap<VgFinalElectionRecord, SearchElectionsResponse>()
      .AfterMap((src, dest) => dest.ElectionStateName = LookupStatic.GetUsStateFromStateK(src.StateK).Text)
      .AfterMap((src, dest) =>
      {
        // Levels are checked in this fixed order, so the list is sorted by level key; a level with
        // no races adds no item.
        dest.RaceCounts = new List<SearchElectionsResponse.OfficeLevelCountItem>();
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 5);
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 10);
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 20);
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 30);
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 40);
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 50);
        ConditionallyAddOfficeLevelCount(src, dest.RaceCounts, 55);

        // Level 60 takes the helper's ballot measure branch, so this adds the ballot measure count
        // rather than a race count.
        ConditionallyAddOfficeLevelCount(src, dest.BallotMeasureCounts, 60);
      })
      ;
  }

  /// <summary>
  /// Appends one item for the level only when its count is above zero. For example, three races at
  /// level 10 give one item with level 10's text and Count 3.
  /// </summary>
  private static void ConditionallyAddOfficeLevelCount(VgFinalElectionRecord src, List<SearchElectionsResponse.OfficeLevelCountItem> raceCounts, int officeLevelK)
  {
    if (officeLevelK != 60)
    {
      var count = src.Races.Count(r => r.OfficeLevelK == officeLevelK);

      if (count > 0)
      {
        // Single runs only when the count is positive. It throws unless OfficeLevels holds exactly
        // one entry for the level.
        raceCounts.Add(new SearchElectionsResponse.OfficeLevelCountItem
        {
          OfficeLevelText = src.OfficeLevels.Single(o => o.OfficeLevelK == officeLevelK).Value,
          Count = count
        });
      }
    }
    else
    {
      // This counts all ballot measures, not filtered by level.
      var count = src.BallotMeasures.Count();

      if (count > 0)
      {
        raceCounts.Add(new SearchElectionsResponse.OfficeLevelCountItem
        {
          OfficeLevelText = src.OfficeLevels.Single(o => o.OfficeLevelK == officeLevelK).Value,
          Count = count
        });
      }
    }
  }
}
