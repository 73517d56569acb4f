/*
 * Loads and shows one published ballot measure for an election, taking its two keys from the route
 * or, failing that, from the query string. Initialization runs the base setup, then fills any key
 * the route left empty. GetBallotMeasureRecord copies the keys into the shared Request-style
 * object, asks the election service for matching records in the current culture and keeps the
 * first. FillSections turns the loaded record and page text into an ordered list of detail
 * sections, and reads both _ballotMeasure and _pageContent, so those must be set first.
 */
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Election;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using EntityState = jaldeRia.Shared.Utilities.EntityState;

namespace jaldeRia.Client.Components.BallotMeasure
{
  [Route("/ballotmeasure")]
  [Route("/ballotmeasure/{ballotmeasureK:int}/election/{eleck:int}")]
  public partial class BallotMeasureDetailPage : IVG_ComponentBase
  {
    [CascadingParameter]
    private VoterGuideModel? _voterGuide { get; set; }
    
    [Parameter]
    public int? BallotMeasureK { get; set; }

    [Parameter]
    public int? ElecK { get; set; }

    public GetBallotMeasureRequest Request { get; set; } = new();

    private BallotMeasurePageContent? _pageContent;
    private VgFinalBallotMeasureRecord? _ballotMeasure { get; set; }
    private SocialMediaContentModel? _socialMediaContent { get; set; }

    private string _stateK;
    private List<BallotMeasureDetailSectionModel> _ballotMeasureDetailSections = new();

    protected override async Task OnInitializedAsync()
    {
      await base.OnInitializedAsync();

      CheckQueryStringParameters();
    }

    private void CheckQueryStringParameters()
    {
      var queryString = NavigationManager.ToAbsoluteUri(NavigationManager.Uri).Query;
      var queryDictionary = QueryHelpers.ParseQuery(queryString);

      // Route values win: a query value is used only when the parameter is still null, so
      // /ballotmeasure?eleck=5&propK=12 yields ElecK 5 and BallotMeasureK 12, while the routed
      // form keeps its own keys.
      if (queryDictionary.TryGetValue("eleck", out var electK))
        ElecK = ElecK == null ? electK.ToString().SafeToInt() : ElecK;
      
      if (queryDictionary.TryGetValue("propK", out var ballotMeasureK))
        BallotMeasureK = BallotMeasureK == null ? ballotMeasureK.ToString().SafeToInt() : BallotMeasureK;
    }

    private async Task<VgFinalBallotMeasureRecord?> GetBallotMeasureRecord(GetBallotMeasureRequest request)
    {
      request.BallotMeasureK = BallotMeasureK;
      request.ElecK = ElecK;
      request.PublishedOrCreated = EntityState.Published;
      // The last two names are joined by a dot, not a comma, so the list ends with the path
      // BallotMeasureNoteFs.BallotMeasureNoteLs instead of a separate entry.
      request.IncludeProperties = nameof(VgFinalBallotMeasureRecord.ElecKNavigation) + "," +
                                  nameof(VgFinalBallotMeasureRecord.OfficeTypeKNavigation) + "," +
                                  nameof(VgFinalBallotMeasureRecord.BallotMeasureLs) + "," +
                                  nameof(VgFinalBallotMeasureRecord.BallotMeasureEndorserFs) + "," +
                                  nameof(VgFinalBallotMeasureRecord.BallotMeasureNoteFs) + "." +
                                  nameof(VgFinalBallotMeasureRecord.BallotMeasureNoteLs);
      request.CultureInfoK = AppState.MrCulture;
      
      // Yields null when the service returns no matching record, which FillSections then treats as
      // nothing to show.
      return (await ApiElectionService
        .GetBallotMeasures(request))
        .FirstOrDefault();
    }

    private void FillSections()
    {
      if (_ballotMeasure == null)
        return;
      
      // Building only once keeps repeated calls from appending duplicate sections.
      if (_ballotMeasureDetailSections.Count > 0)
        return;

      // Ballot language and its meaning are always the first two sections; the rest depend on the
      // record.
      _ballotMeasureDetailSections.Add(new BallotMeasureDetailSectionModel()
      {
        Id = BallotMeasureDetailSectionTypes.BallotLanguage,
        Text = _pageContent.BallotLanguage
      });
      
      _ballotMeasureDetailSections.Add(new BallotMeasureDetailSectionModel()
      {
        Id = BallotMeasureDetailSectionTypes.WhatItMeans,
        Text = _pageContent.WhatItMeans
      });
      
      // Optional sections follow the record's flags in a fixed order: arguments, endorsements,
      // financial backing, then other information.
      if(_ballotMeasure.HaveArguments)
        _ballotMeasureDetailSections.Add(new BallotMeasureDetailSectionModel()
        {
          Id = BallotMeasureDetailSectionTypes.Arguments,
          Text = _pageContent.ArgumentsForAndAgainst
        });
      
      if(_ballotMeasure.HaveEndorsements)
        _ballotMeasureDetailSections.Add(new BallotMeasureDetailSectionModel()
        {
          Id = BallotMeasureDetailSectionTypes.Endorsements,
          Text = _pageContent.Endorsments
        });
      
      if(_ballotMeasure.HaveFinancialData)
        _ballotMeasureDetailSections.Add(new BallotMeasureDetailSectionModel()
        {
          Id = BallotMeasureDetailSectionTypes.FinancialBacking,
          Text = _pageContent.FinancialBacking
        });
      
      if(_ballotMeasure.HaveOtherInformation)
        _ballotMeasureDetailSections.Add(new BallotMeasureDetailSectionModel()
        {
          Id = BallotMeasureDetailSectionTypes.OtherInformation,
          Text = _pageContent.OtherInformation
        });
    }
  }
}
