/*
 * Builds voter guide models and keeps stored voter records in step with guide requests.
 * GetVoterGuide dispatches on the request type to one builder per case. Each builder fills
 * BallotInfo with a published election from the election service (ElecF, via IElectionService) and
 * a created election (ElecT, via the VG repository), plus the election links for a state or
 * address. GetVoterGuide then works out the US state, the display type, the all-user alert and the
 * state partners. UpdateVoter saves culture, partner, address or state changes for a voter and
 * returns the reloaded voter. GetRaceCandidates reads candidates for one race.
 */
using AutoMapper;
using IVG.Data.Db;
using IVG.Data.Db.VG;
using IVG.Data.Db.VgFinal;
using IVG.Data.Db.VgHistory;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgCache;
using IVG.Data.Models.VgHistory;
using IVG.Data.Records;
using IVG.Data.Records.VGFinal;
using IVG.Data.Repositories.VG;
using IVG.Data.Repositories.VgFinal;
using IVG.Data.Repositories.VgHistory;
using IVG.Data.Services;
using IVG.Libs;
using IVG.Libs.Services;
using IVG.Libs.VotingDistricts;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Services.Voter.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace jaldeRia.Shared.Services.VoterGuide;

/// <summary>
/// Collaborators arrive through the constructor. The VgFinal election repository serves published
/// ElecF records and race candidates; the VG election repository serves created ElecT elections.
/// </summary>
public class VoterGuideService : TordeVikService
{
	private readonly ILogger<VoterGuideService>          _logger;
	private readonly IVG.Data.Repositories.VgFinal.IElectionRepository        _vgFinalElectionRepository;
	private readonly IVG.Data.Repositories.VG.IElectionRepository             _vgElectionRepository;
	private          IVotingDistrictService              _votingDistrictService;
	private readonly IVoterRepository                    _voterRepository;
	private readonly IVisitRepository                    _visitRepository;
	private          IPartnerRepository                  _partnerRepository;
	private          IElectionService               _electionService;
	private          ILookupService                      _lookupService;
	private          IAddressService                     _addressService;
	private          IMapper                             _mapper;

	public VoterGuideService(ILogger<VoterGuideService>          _logger,
	                         IVG.Data.Repositories.VgFinal.IElectionRepository        _vgFinalElectionRepository,
	                         IVG.Data.Repositories.VG.IElectionRepository             _vgElectionRepository,
	                         IVotingDistrictService              _votingDistrictService,
	                         IVoterRepository             voterRepository,
	                         IVisitRepository             visitRepository,
	                         IPartnerRepository           _partnerRepository,
	                         IElectionService        _electionService,
	                         ILookupService               _lookupService,
	                         IAddressService              addressService,
	                         IMapper                      _mapper)
	{
        this._logger                   = _logger;
		this._vgFinalElectionRepository = _vgFinalElectionRepository;
		this._vgElectionRepository      = _vgElectionRepository;
		this._votingDistrictService     = _votingDistrictService;
		this._voterRepository           = voterRepository;
		this._visitRepository           = visitRepository;
		this._partnerRepository         = _partnerRepository;
		this._electionService           = _electionService;
		this._lookupService             = _lookupService;
		this._addressService            = addressService;
		this._mapper                    = _mapper;
	}

	public async Task<VoterGuideModel> GetVoterGuide(VoterGuideRequestModel request)
	{
		// The handle returned here is disposed in the finally block on every path, including the
		// early NoAddress returns and rethrown exceptions.
		var entryExit = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetVoterGuide), new object[] { request });

		try
		{
			VoterGuideModel? rtn = null;
			try
			{
				switch (request.VoterGuideRequestType)
				{
					case VoterGuideRequestType.ForAddress:
						rtn = await GetVoterGuideForAddress(request);

						break;
					case VoterGuideRequestType.AllInState:
						rtn = await GetVoterGuideAllInState(request);

						break;
					case VoterGuideRequestType.SpecificElection:
						// Keys below 10000 name a specific election and keys above 10000 name a
						// preview; a key outside the matching range assigns nothing to rtn.
						if (request.ElecK is { } and < 10000)
							rtn = await GetVoterGuideElection(request);

						break;
					case VoterGuideRequestType.Preview:
						if (request.ElecK is { } and > 10000)
							rtn = await GetVoterGuidePreview(request);

						break;
					case VoterGuideRequestType.PresidentOnly:
						rtn = await GetVoterGuidePresidential(request);

						break;
					case VoterGuideRequestType.Default:
						// Default resolves the guide from the stored voter: a geocoded voter gets
						// an address guide, a voter with a known state gets a state guide, and
						// anyone else gets NoAddress.
						Expression<Func<VoterT, bool>> filterVoterK = x => x.VoterK == request.VoterK;
						var voter = (await _voterRepository.GetAsync(filterVoterK, ""))
							.SingleOrDefault();

						// These early returns leave the method before the state, display type and
						// partner steps below, so such models carry only the request and
						// NoAddress.
						if (voter == null)
							return new VoterGuideModel()
							{ VoterGuideRequest    = request
							, VoterGuideDisplayType = VoterGuideDisplayType.NoAddress };

						// mrLat is set only when a stored address had a latitude (see
						// UpdateVoterWithAddress), so a non-null value means mrMatchedAddr holds a
						// usable normalized address.
						if (voter.mrLat != null)
						{
							request.VoterGuideRequestType = VoterGuideRequestType.ForAddress;
							request.SearchAddress         = voter.mrMatchedAddr.Trim();
							rtn                           = await GetVoterGuideForAddress(request);
						}
						else if (!(voter.mrState ?? ""
								   ).Trim()
								   .IsNullOrEmpty() || ((voter.mrMatchedAddr ?? ""
							   ).Trim()
							   .Length == 2))
						{
							request.VoterGuideRequestType = VoterGuideRequestType.AllInState;
							// mrState is preferred. Otherwise the two-character mrMatchedAddr is
							// used as the state.
							request.StateK
								= !(voter.mrState ?? ""
								   ).Trim()
								   .IsNullOrEmpty()
									? voter.mrState.Trim()
									: voter.mrMatchedAddr
										   .Trim();
							rtn = await GetVoterGuideAllInState(request);
						}
						else
						{
							return new VoterGuideModel()
							{ VoterGuideRequest    = request
							, VoterGuideDisplayType = VoterGuideDisplayType.NoAddress };
						}

						break;
					default:
						throw new Exception("Could not find an election for request of ["
						                  + request.ToJson(ReferenceLoopHandling.Error, Formatting.None)
						                  + "]");
				}

				// The published election's state wins, then the created election's. Only when
				// neither exists is the state derived from the request.
				if (rtn.BallotInfo?.PublishedElection?.USState != null)
				{
					rtn.USState = rtn.BallotInfo
									 .PublishedElection.USState;
				}
				else if (rtn.BallotInfo?.CreatedElection?.USState != null)
				{
					rtn.USState = rtn.BallotInfo
									 .CreatedElection.USState;
				}
				else
				{
					// StateK wins over the normalized address's State; if both are null or empty,
					// the filter becomes an empty string.
					var stateFilter = request.StateK.IsNullOrEmpty()
						? request.NormalizedAddress?.State.IsNullOrEmpty() ?? true
							? ""
							: request.NormalizedAddress
									.State
						: request.StateK;

					// A value longer than two characters is treated as a state name, e.g. "Ohio"
					// (4 chars); any other non-null value, e.g. "OH", is looked up as a state key.
					switch (stateFilter)
					{
						case { Length: > 2 }:
							rtn.USState = LookupStatic.GetUsStateFromStateName(stateFilter);

							break;
						case not null:
							rtn.USState = LookupStatic.GetUsStateFromStateK(stateFilter);

							break;
					}
				}

				// PublishedElection gives a full guide and CreatedElection alone gives ComingSoon.
				// Otherwise WorkingOn is shown, unless an address builder already marked the model
				// InvalidAddress.
				if (rtn.BallotInfo?.PublishedElection != null)
				{
					rtn.VoterGuideDisplayType = VoterGuideDisplayType.PublishedElection;
				}
				else if (rtn.BallotInfo?.CreatedElection != null)
				{
					rtn.VoterGuideDisplayType = VoterGuideDisplayType.ComingSoon;
				}
				else if (rtn.VoterGuideDisplayType != VoterGuideDisplayType.InvalidAddress)
				{
					rtn.VoterGuideDisplayType = VoterGuideDisplayType.WorkingOn;
				}

				// Both the lookup service and its Singleton may be null here; either case leaves
				// the alert empty.
				rtn.AllUserAlert = _lookupService?.Singleton?.AllUserAlert ?? "";

				// Partners depend on USState, so this must run after the state has been resolved
				// above.
				await SetPartners(rtn);
			}
			catch (Exception e)
			{
				// The error is logged and rethrown unchanged, so callers still receive the
				// original exception.
				Log.Error(e, true, "Error looking for TeltaNix");

				throw;
			}

			return rtn;
		}
		finally
		{
			entryExit?.Dispose();
		}
	}

	/// <summary>
	/// Loads partners for the guide's state with PartnerTypeK of at least 40, ordered from the
	/// highest type down. A guide without a USState keeps its StatePartners untouched.
	/// </summary>
	private async Task SetPartners(VoterGuideModel voterGuide)
	{
		if (voterGuide?.USState != null)
			voterGuide.StatePartners = (await this._partnerRepository.GetAsync(x => x.StateK == voterGuide.USState
			                                                                         .StateK
			                                                                      && x.PartnerTypeK
			                                                                      >= 40, "StateKNavigation,PartnerTypeKNavigation"))
			                                                       .OrderByDescending(x => x.PartnerTypeK)
			                                                       .ToList();
	}

	/// <summary>
	/// A preview key is the created election's key plus 10000. The published side is requested with
	/// Preview set and the full key, while the created side is looked up with the offset removed.
	/// </summary>
	private async Task<VoterGuideModel> GetVoterGuidePreview(VoterGuideRequestModel request)
	{
		var rtn = new VoterGuideModel()
		{ VoterGuideRequest     = request
		};

		var filterListFinal = new List<Expression<Func<ElecF, bool>>>();
		var filterListCreated = new List<Expression<Func<ElecT, bool>>>();
		var electionRequest = new GetElectionRequest()
		{
			ElecK         = request.ElecK
		,
			Preview       = true
		,
			ClearCache    = request.ClearCache
		,
			CultureInfoK  = request.CultureInfoK
		};
		var electionPublished = (await _electionService.GetPublishedElections(electionRequest))
			.FirstOrDefault();

		// Worked example: a preview ElecK of 10042 looks up the ElecT row with ElecK 42.
		filterListCreated.Add(x => x.ElecK == request.ElecK - 10000);
		var electionCreated = (await _vgElectionRepository.GetAsync(filterListCreated, "StateKNavigation"))
			.SingleOrDefault();

		rtn.BallotInfo.PublishedElection = electionPublished;
		rtn.BallotInfo.CreatedElection   = electionCreated;

		if (rtn.BallotInfo.PublishedElection != null
		 && rtn.BallotInfo.CreatedElection   != null)
		{
			// The Elec table needs a state designation and
			// the ElecF table does not.
			rtn.BallotInfo.PublishedElection.USState = rtn.BallotInfo
														 .CreatedElection.USState;
		}

		return rtn;
	}

	/// <summary>
	/// Picks the latest election stored under StateK "--" with a non-preview key and an election
	/// year no later than the lookup year. It then builds the guide for it as a specific election.
	/// </summary>
	private async Task<VoterGuideModel> GetVoterGuidePresidential(VoterGuideRequestModel request)
	{
		// Without an explicit Year the search reaches into next calendar year (UTC), so an
		// upcoming election early next year is still found.
		var lookupYear = request.Year ?? DateTime.UtcNow.Year + 1;
		var filterList = new List<Expression<Func<ElecF, bool>>>()
		{ x => x.StateK == "--" && x.ElecK < 10000 && x.ElecDay.Year <= lookupYear 
		};
		var record = (await _vgFinalElectionRepository.GetElectionRecordsAsync(filterList))
		            .OrderByDescending(x => x.ElecDay)
		            .FirstOrDefault();

		// With no matching record the key becomes 0, and GetVoterGuideElection then finds nothing
		// for it.
		request.ElecK = record?.ElecK ?? 0;

		return await GetVoterGuideElection(request);
	}

	/// <summary>
	/// Builds a state-wide guide. An explicit ElecK on the request wins; otherwise the next
	/// election link for the state decides, and request.ElecK is overwritten with the chosen key.
	/// </summary>
	private async Task<VoterGuideModel> GetVoterGuideAllInState(VoterGuideRequestModel request)
	{
		// A null or empty StateK throws ArgumentNullException before any query runs.
		if (request.StateK.IsNullOrEmpty())
			throw new ArgumentNullException(nameof(request.StateK));

		var filterListFinal = new List<Expression<Func<ElecF, bool>>>();
		var filterListCreated = new List<Expression<Func<ElecT, bool>>>();
		VgFinalElectionRecord?  electionPublished = null;
		ElectionModel?          electionCreated   = null;

		var electionRequest = new GetElectionRequest()
		{
			ElecK        = request.ElecK
		,   ClearCache   = request.ClearCache
		,   CultureInfoK = request.CultureInfoK
		};

		// This just gets a consolidated list of the combination of
		// current and recent election links:
		var electionLinks = await StoredProcedures.GetElectionLinksForState(AddressUtil.StateAbbrevFromName(request.StateK));

		ElectionLinkRecord? linkPublished = null;
		ElectionLinkRecord? linkCreated   = null;
		// Both links start null, and GetNextElectionLink sets at most one of them.
		GetNextElectionLink(electionLinks, ref linkPublished, ref linkCreated);

		// Only a missing or zero key is replaced; with no published link it stays 0, and no
		// published election is fetched.
		if ((request.ElecK ?? 0) == 0)
			request.ElecK = linkPublished?.ElecK ?? 0;

		if (request.ElecK != 0)
		{
			electionRequest.ElecK = request.ElecK;
			electionPublished     = (await _electionService.GetPublishedElections(electionRequest))
			                       .FirstOrDefault();
		}

		// When a published election is found, its own key selects the created election; otherwise
		// the created link's key does. 0 means no lookup.
		var createdElecK = electionPublished == null
			? linkCreated?.ElecK ?? 0
			: electionPublished.ElecK;

		if (createdElecK != 0)
		{
			filterListCreated.Add(x => x.ElecK == createdElecK);
			electionCreated = (await _vgElectionRepository.GetAsync(filterListCreated, "StateKNavigation"))
				.SingleOrDefault();
		}

		// BallotInfo is filled through a nested object initializer, which assigns onto the
		// BallotInfo instance the model already holds.
		var rtn = new VoterGuideModel()
		{ VoterGuideRequest = request
		,   ElectionLinks   = electionLinks
		,   BallotInfo =
			{ PublishedElection = electionPublished
			, CreatedElection   = electionCreated
			},
		};

		return rtn;
	}

	/// <summary>
	/// Loads the published and created election for one key, plus the links for their state. If the
	/// request's voter has no stored street address, the ballot's state is saved on that voter.
	/// </summary>
	private async Task<VoterGuideModel> GetVoterGuideElection(VoterGuideRequestModel request)
	{
		if (request.ElecK == null)
			throw new ArgumentNullException(nameof(request.ElecK));

		var rtn = new VoterGuideModel()
		{ VoterGuideRequest = request
		};

		var filterListFinal   = new List<Expression<Func<ElecF, bool>>>();
		var filterListCreated = new List<Expression<Func<ElecT, bool>>>();
		var electionRequest = new GetElectionRequest()
		{
			ElecK        = request.ElecK
		,   ClearCache   = request.ClearCache
		,   CultureInfoK = request.CultureInfoK
		};
		var electionPublished = (await _electionService.GetPublishedElections(electionRequest))
			.FirstOrDefault();

		// Under a Preview request type the created key drops the 10000 offset, as in
		// GetVoterGuidePreview; otherwise both lookups use the same key.
		var elecK = request.VoterGuideRequestType == VoterGuideRequestType.Preview
			? request.ElecK - 10000
			: request.ElecK;

		filterListCreated.Add(x => x.ElecK == (elecK ?? 0));
		var electionCreated = (await _vgElectionRepository.GetAsync(filterListCreated, "StateKNavigation"))
			.SingleOrDefault();

		// The state for the links comes from the published election if there is one, else from the
		// created election, else it is an empty string.
		var electionLinks = await StoredProcedures.GetElectionLinksForState(electionPublished != null
			                                                                 ? electionPublished.StateK
			                                                                 : electionCreated
						                                                         ?.StateK    ?? "");

		rtn.ElectionLinks                = electionLinks;
		rtn.BallotInfo.PublishedElection = electionPublished;
		rtn.BallotInfo.CreatedElection   = electionCreated;

		Expression<Func<VoterT, bool>> voterFilter = x => x.VoterK == request.VoterK;
		var voter = (await _voterRepository.GetAsync(voterFilter, ""))
			.SingleOrDefault();

		// Only a voter with no stored street address gets mrState from the ballot, so the state
		// guide in GetVoterGuide's Default case can use it later; voters with addresses keep their
		// data.
		if (voter != null
		 && voter.mrAddress.IsNullOrEmpty()
		 && !rtn.BallotInfo.StateK.IsNullOrEmpty())
		{
			voter.mrState = rtn.BallotInfo
							   .StateK;

			await _voterRepository.UpsertAsync(voter);
		}

		return rtn;
	}

	/// <summary>
	/// Builds an address guide. The address is normalized, its voting districts are found, and the
	/// next election is picked from the links for that address. The published election is then
	/// trimmed to the races and measures for those districts.
	/// </summary>
	private async Task<VoterGuideModel> GetVoterGuideForAddress(VoterGuideRequestModel request)
	{
		// Missing or unmatched addresses return InvalidAddress, which GetVoterGuide keeps because
		// such models have no elections.
		if (request.SearchAddress.IsNullOrEmpty())
		{
			_logger.LogWarning("Missing search address");

			return new VoterGuideModel()
			{ VoterGuideDisplayType = VoterGuideDisplayType.InvalidAddress
			, VoterGuideRequest    = request
			};
		}

		// The normalized address is stored on the request too; GetVoterGuide reads its State when
		// no election supplies one.
		request.NormalizedAddress = _addressService.GetNormalizedAddress(request.SearchAddress);

		if (request.NormalizedAddress == null
		 || request.NormalizedAddress.PartialMatch)
		{
			_logger.LogWarning("Invalid Normalized Address");

			return new VoterGuideModel()
			{ VoterGuideDisplayType = VoterGuideDisplayType.InvalidAddress
			, VoterGuideRequest    = request
			};
		}

		var rtn = new VoterGuideModel()
		{ VoterGuideRequest     = request
		,   NormalizedAddress = request.NormalizedAddress
		};

		// The district lookup and the link year both run to February 1 of next year; e.g. any day
		// in year Y gives February 1 of Y+1.
		var dateMin = DateTime.Today;
		var dateMax = new DateTime(dateMin.Year + 1, 2, 1);

		// VD Lookup, possible election segmentation based on TabulationDistricts
		var votingDistricts = (await _votingDistrictService.GetDistricts(rtn.NormalizedAddress, dateMax)).ToList();

		// Having no districts does not stop the lookup: the message is recorded, and filtering
		// later removes every race and measure.
		if (votingDistricts.Count == 0)
			rtn.ErrorMessage = "We can't find any voting districts specific to address '" + rtn.NormalizedAddress.NormalizedAddress + "'";

		// Go get the next election link
		var electionLinks = await StoredProcedures.GetElectionLinksForAddress(rtn.NormalizedAddress.State
		                                                                    , rtn.NormalizedAddress.NormalizedAddress
		                                                                    , dateMax.Year.ToString());

		ElectionLinkRecord? linkPublished = null;
		ElectionLinkRecord? linkCreated   = null;
		GetNextElectionLink(electionLinks, ref linkPublished, ref linkCreated);

		// As in the state guide, an explicit key wins; otherwise the published link's key is
		// written back to the request.
		if ((request.ElecK ?? 0) == 0)
			request.ElecK = linkPublished?.ElecK ?? 0;

		VgFinalElectionRecord? electionPublished = null;

		if (request.ElecK != 0)
		{
			var electionRequest = new GetElectionRequest()
			{
				ElecK        = request.ElecK
			,  ClearCache  = request.ClearCache
			,  CultureInfoK = request.CultureInfoK
			};

			electionPublished = (await _electionService.GetPublishedElections(electionRequest))
				.FirstOrDefault();

			if (electionPublished != null)
			{
				// Filtering replaces the election's Races, BallotMeasures and OfficeLevels lists
				// with ones specific to this address.
				FilterForVotingDistricts(electionPublished, votingDistricts);

				// An election with no races or measures for this address is dropped. That lets the
				// created election and the "coming soon" display take over instead.
				if (electionPublished.Races.Count == 0 && electionPublished.BallotMeasures.Count == 0)
					electionPublished = null;
			}
		}

		// A published election dropped above counts as not found, so the created link's key is
		// used instead.
		var createdElecK = electionPublished == null
			? linkCreated?.ElecK ?? 0
			: electionPublished.ElecK;

		ElectionModel? electionCreated = null;

		if (createdElecK != 0)
		{
			var filterListCreated = new List<Expression<Func<ElecT, bool>>>();
			filterListCreated.Add(x => x.ElecK == createdElecK);
			electionCreated = (await _vgElectionRepository.GetAsync(filterListCreated, "StateKNavigation"))
				.SingleOrDefault();
		}

		rtn.ElectionLinks                = electionLinks;
		rtn.BallotInfo.PublishedElection = electionPublished;
		rtn.BallotInfo.CreatedElection   = electionCreated;

		return rtn;
	}

	/// <summary>
	/// Chooses one link by priority. First comes the newest recent published election still inside
	/// the results window, then the first future published link, then the first future created
	/// link, and last the first recent published link. Only the chosen ref is assigned; the other
	/// keeps its incoming value.
	/// </summary>
	private void GetNextElectionLink(ElectionLinkRecords electionLinks, ref ElectionLinkRecord? publishedLink, ref ElectionLinkRecord? createdLink)
	{
		var daysToShowResults = _lookupService.Singleton.DaysToShowResults;

		// Show recently published election that was published n days ago, otherwise show soonest election coming up
		if (electionLinks.RecentPublishedLinks.Any(x => x.ElecDay.AddDays(daysToShowResults) > DateTime.Today))
		{
			publishedLink = electionLinks.RecentPublishedLinks
			                             .OrderByDescending(x => x.ElecDay)
			                             .First();
		}
		else if (electionLinks.FuturePublishedLinks.Any())
		{
			// Taking First relies on the order in which the links were returned.
			publishedLink = electionLinks.FuturePublishedLinks
			                             .First();
		}
		else if (electionLinks.FutureCreatedLinks.Any())
		{
			createdLink = electionLinks.FutureCreatedLinks
			                           .First();
		}
		else if (electionLinks.RecentPublishedLinks.Any())
		{
			publishedLink = electionLinks.RecentPublishedLinks
			                             .First();
		}
	}

	/// <summary>
	/// Races and measures are filtered only when there are some, but office levels are always
	/// rebuilt to match what remains.
	/// </summary>
	private void FilterForVotingDistricts(VgFinalElectionRecord electionFinalPublished, List<VotingDistrictModel> votingDistricts)
	{
		if (electionFinalPublished.Races.Count > 0)
			FilterRaces(electionFinalPublished, votingDistricts);

		if (electionFinalPublished.BallotMeasures.Count > 0)
			FilterBallotMeasures(electionFinalPublished, votingDistricts);

		FilterOfficeLevels(electionFinalPublished);
	}

	private void FilterOfficeLevels(VgFinalElectionRecord electionFinalPublished)
	{
		// The office levels are rebuilt from the filtered races and measures. A level shared by
		// races and measures is added once, and a key missing from the dictionary throws.
		electionFinalPublished.OfficeLevels = new List<PoliticalOfficeLevelModel>();

		var officeLevelK = electionFinalPublished.Races
		                                         .Select(x => x.OfficeLevelK)
		                                         .Distinct()
		                                         .ToList();

		foreach (var val in officeLevelK)
		{
			var officeLevel = _lookupService.DictPoliticalOfficeLevels[val];
			// Null dictionary entries are skipped, so a race's level may be left out of the list.
			if (officeLevel != null)
				electionFinalPublished.OfficeLevels.Add(officeLevel);
		}

		var officeLevelKBallotMeasures = electionFinalPublished.BallotMeasures
		                                                        .Select(x => x.OfficeLevelK)
		                                                        .Distinct()
		                                                        .ToList();

		foreach (var val in officeLevelKBallotMeasures)
		{
			var officeLevel = _lookupService.DictPoliticalOfficeLevels[val];

			if (officeLevel != null && !electionFinalPublished.OfficeLevels.Contains(officeLevel))
				electionFinalPublished.OfficeLevels.Add(officeLevel);
		}
	}

	/// <summary>
	/// Keeps each ballot measure whose OfficeTypeK and trimmed, upper-cased VotingDistrict match at
	/// least one district. Distinct collapses the copies produced when several districts match.
	/// E.g. " 12a " matches "12A" of the same office type.
	/// </summary>
	private static void FilterBallotMeasures(VgFinalElectionRecord electionFinalPublished, List<VotingDistrictModel> votingDistricts)
	{
		var ballotMeasuresListMultiGroup = electionFinalPublished.BallotMeasures.Join(votingDistricts,
		                                                                              r => new
		                                                                                   { r.OfficeTypeK, VotingDistrict = r.VotingDistrict.Trim().ToUpper() },
		                                                                              d => new
		                                                                                   { OfficeTypeK    = (int)d.OfficeTypeK,  VotingDistrict = d.VotingDistrict.Trim()
		                                                                                                                                            .ToUpper() },
		                                                                              (r, d) => r)
		                                         .Distinct()
		                                         .AsEnumerable()
		                                         .ToList() ;

		electionFinalPublished.BallotMeasures = ballotMeasuresListMultiGroup;
	}

	/// <summary>
	/// Same matching as FilterBallotMeasures, applied to races: a race with no matching district is
	/// dropped, and one matched by several districts appears once.
	/// </summary>
	private static void FilterRaces(VgFinalElectionRecord electionFinalPublished, List<VotingDistrictModel> votingDistricts)
	{
		var racesListMultiGroup = electionFinalPublished.Races.Join(votingDistricts,
		                                                            r => new
		                                                                 { r.OfficeTypeK, VotingDistrict = r.VotingDistrict.Trim().ToUpper() },
		                                                            d => new
		                                                                 { OfficeTypeK    = (int)d.OfficeTypeK,  VotingDistrict = d.VotingDistrict.Trim()
			                                                                                                    .ToUpper() },
		                                                            (r, d) => r)
		                               .Distinct()
		                               .AsEnumerable()
		                               .ToList()                                 ;

		electionFinalPublished.Races = racesListMultiGroup;
	}

	/// <summary>
	/// Validates the request and loads the voter, which must exist. It applies culture and partner
	/// overrides, then saves according to the request type. It ends by reloading the voter and
	/// mapping it to the response.
	/// </summary>
	public async Task<VoterResponseModel> UpdateVoter(UpdateVoterRequest request)
	{
		var entryExit = _logger.LogEntryExit(this, LogLevel.Trace, nameof(UpdateVoter), new object[] { request });

		try
		{
			if (request == null)
				throw new ArgumentNullException(nameof(request));

			if (request.Request == null)
				throw new ArgumentNullException(nameof(request.Request));

			if (request.Voter == null)
				throw new ArgumentNullException(nameof(request.Voter));

			Expression<Func<VoterT, bool>> filter = x => x.VoterK == request.Voter.VoterK;

			var voterModel = (await _voterRepository.GetAsync(filter, ""))
				.SingleOrDefault();

			if (voterModel == null)
				throw new Exception("Voter could not be found.");

			// The with expression produces a modified copy. The culture and partner values are
			// saved only in the branches that upsert: ForAddress, Default, and AllInState when it
			// stores a state.
			voterModel = voterModel with
			{ mrCulture   = request.Voter.CultureInfoK ?? voterModel.mrCulture
			, mrPartnerK = request.Voter.PartnerK     ?? voterModel.mrPartnerK
			};

			// Every write branch jumps to the SpecificElection case, so all paths end by rereading
			// the voter from the repository.
			switch (request.Request.VoterGuideRequestType)
			{
				// Address fields are copied onto the voter, then the voter and its latest visit
				// are saved before the reread.
				case VoterGuideRequestType.ForAddress:
					UpdateVoterWithAddress(voterModel, request);
					await _voterRepository.UpsertAsync(voterModel);
					await UpsertVisit(voterModel);
					goto case VoterGuideRequestType.SpecificElection;

				// StateK may be a state name; it is turned into an abbreviation before comparing
				// and storing.
				case VoterGuideRequestType.AllInState:
					if (request.Request.StateK == null)
						throw new ArgumentNullException(nameof(request.Request.StateK));

					var stateAbbrev = AddressUtil.StateAbbrevFromName(request.Request.StateK);

					// The state is not stored when the voter request carries an address or already
					// has this state (case-insensitive).
					if (!string.IsNullOrEmpty(request.Voter.Address) || request.Voter.State?.ToUpper() == stateAbbrev.ToUpper())
					{
						goto case VoterGuideRequestType.SpecificElection;
					}

					voterModel.mrState = stateAbbrev;
					await _voterRepository.UpsertAsync(voterModel);
					await UpsertVisit(voterModel);

					goto case VoterGuideRequestType.SpecificElection;

				case VoterGuideRequestType.Default:
				{
					await _voterRepository.UpsertAsync(voterModel);
					goto case VoterGuideRequestType.SpecificElection;
				}
				// These request types write nothing; Single throws if the voter no longer exists.
				case VoterGuideRequestType.SpecificElection:
				case VoterGuideRequestType.Preview:
				case VoterGuideRequestType.PresidentOnly:
					return _mapper.Map<VoterResponseModel>((await _voterRepository.GetAsync(filter, ""))
					                                      .Single());
				default:
					throw new ArgumentOutOfRangeException();
			}
			
		}
		finally
		{
			entryExit?.Dispose();
		}
	}

	/// <summary>
	/// Sets the latest visit's MatchedAddr to the voter's matched address, or to the state when
	/// that is empty. A voter with no visits changes nothing.
	/// </summary>
	private async Task UpsertVisit(VoterModel voter)
	{
		VisitModel? mostRecentVisit = voter.Visits.OrderByDescending(x => x.TimeStamp)
		                                   .FirstOrDefault();

		if (mostRecentVisit != null)
		{
			mostRecentVisit.MatchedAddr = voter.mrMatchedAddr.IsNullOrEmpty()
				? voter.mrState
				: voter.mrMatchedAddr;

			await _visitRepository.UpsertAsync(mostRecentVisit);
		}
	}

	/// <summary>
	/// Copies the normalized parts of the search address onto the voter, using empty strings for
	/// missing parts. The returned string is not used by UpdateVoter.
	/// </summary>
	private string? UpdateVoterWithAddress(VoterModel? voterModel, UpdateVoterRequest request)
	{
		if (request == null)
			throw new ArgumentNullException(nameof(request));

		if (request.Request == null)
			throw new ArgumentNullException(nameof(request.Request));

		if (request.Voter == null)
			throw new ArgumentNullException(nameof(request.Voter));

		request.Request.NormalizedAddress = _addressService.GetNormalizedAddress(request.Request.SearchAddress);

		// If the address cannot be normalized, the voter's address fields stay as they were,
		// though UpdateVoter still saves the voter.
		if (request.Request.NormalizedAddress == null)
		{
			return "";
		}
		
		voterModel.mrCity         = request.Request.NormalizedAddress.City              ?? "";
		voterModel.mrZip          = request.Request.NormalizedAddress.Zip               ?? "";
		voterModel.mrState        = request.Request.NormalizedAddress.State             ?? "";
		voterModel.mrAddress      = request.Request.NormalizedAddress.StreetAddress     ?? "";
		voterModel.mrMatchedAddr  = request.Request.NormalizedAddress.NormalizedAddress ?? "";
		voterModel.mrCounty       = request.Request.NormalizedAddress.County            ?? "";

		// Latitude and longitude are parsed to decimals when present and set to null otherwise; a
		// non-null mrLat later sends GetVoterGuide's Default case to the address guide.
		voterModel.mrLat = !string.IsNullOrEmpty(request.Request.NormalizedAddress?.Lat)
			? request.Request.NormalizedAddress?.Lat.ToDecimal() ?? 0
			: null;
		voterModel.mrLon = !string.IsNullOrEmpty(request.Request.NormalizedAddress?.Long)
			? request.Request.NormalizedAddress?.Long.ToDecimal() ?? 0
			: null;

		return null;
	}

	/// <summary>
	/// Candidates are filtered by election and race; the primary party filter is added only when a
	/// party key is given.
	/// </summary>
	public async Task<IEnumerable<VgFinalRaceCandidateRecord>> GetRaceCandidates(RaceCandidatesRequestModel request)
	{
		var filterList = new List<Expression<Func<RaceCandidateV, bool>>>()
		{ x => x.ElecK == request.ElecK && x.RaceK == request.RaceK
		};

		if (!string.IsNullOrEmpty(request.PrimaryPartyK))
			filterList.Add(x => x.PrimaryPartyK == request.PrimaryPartyK);

		var rtn = await _vgFinalElectionRepository.GetRaceCandidatesAsync(filterList);

		return rtn;
	}
}
