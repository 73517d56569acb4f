/*
 * Wraps another IElectionService and forwards every call to it. Each call gets trace-level
 * entry/exit logging, and any exception is logged and rethrown unchanged. Four lookups also go
 * through IDistributedCache: published elections, created elections, election links and published
 * candidates. When the request carries the identifiers their key needs, ClearCache first removes
 * the entry, a cached value is returned on a hit, and on a miss the inner service's result is
 * fetched and stored. Requests without those identifiers, and every other method, always go to the
 * inner service. The caching paths change the request object by setting ClearCache to false before
 * the inner call.
 */
using System.Diagnostics;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;

namespace jaldeRia.Shared.Services.Election;

/// <summary>
/// The caller supplies the service to delegate to. appSettings is used only for InstanceName, which
/// is prefixed to cache keys in log output.
/// </summary>
public class ElectionServiceDecorator(
	IElectionService electionService,
	IAppSettings appSettings,
	ILogger<IElectionService> logger,
	IDistributedCache cache)
	: IElectionService
{
	/// <summary>
	/// These fields hold the primary-constructor parameters and are never reassigned in this class.
	/// </summary>
	private IElectionService _electionService = electionService;
	private IAppSettings _appSettings = appSettings;
	private ILogger<IElectionService> _logger = logger;
	private IDistributedCache _cache = cache;

	public async Task<IEnumerable<VgFinalElectionRecord>> GetPublishedElections(GetElectionRequest request)
	{
		// The returned disposable is held by a using declaration, so it is disposed when the
		// method leaves, whether by return or by the rethrow in the catch block.
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetPublishedElections), request);
		try
		{
			//Fetch from the DB if the cache is not being passed an ElecK
			if (request.ElecK is null or 0)
			{
				_logger.LogDebug(
					"Cache:PublishedElection: The cache is not being used for the request of [{@Request}].",
					request);
				// With ElecK null or 0 no key can be built, so the request reaches the inner
				// service untouched, ClearCache included.
				return await _electionService.GetPublishedElections(request);
			}

			// The flag is read before it is cleared on the caller's own request object. As a
			// result the inner service receives ClearCache false, and the caller also sees false
			// afterwards.
			var clearCache = request.ClearCache;
			request.ClearCache = false;
			// Both durations are passed to SetRecordAsync only when a miss is refilled; a cache
			// hit does not rewrite them.
			var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
			var slidingExpiration = TimeSpan.FromMinutes(60);
			// The cast cannot fail because null and 0 returned above. The key also takes
			// CultureInfoK, so ElecK 5 with "en-US" and ElecK 5 with another culture are cached as
			// separate entries.
			var key = DistributedCacheKeys.GetPublishedElectionForElecKKey((int)request.ElecK, request.CultureInfoK);
			// instanceKey appears only in log messages; every cache call in this method uses the
			// bare key.
			var instanceKey = _appSettings.InstanceName + key;

			if (clearCache)
			{
				_logger.LogDebug(
					"Cache:PublishedElection: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].",
					instanceKey, request);
				// Removal happens before the read, so the read below misses and the entry is
				// refilled from the inner service within this same call.
				_cache.Remove(key);
			}
			var result = await _cache.GetRecordAsync<IEnumerable<VgFinalElectionRecord>>(key);

			// Unlike the other cached methods, an empty sequence also counts as a miss. An
			// election with no published records is therefore fetched from the inner service on
			// every call and written back each time. Count() enumerates the cached sequence to
			// decide this.
			if (result == null || result.Count() == 0)
			{
				_logger.LogDebug(
					"Cache:PublishedElection: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].",
					instanceKey,
					request);
				result = await _electionService.GetPublishedElections(request);
				// If storing throws, the fetched result is not returned; the catch block logs the
				// exception and rethrows it.
				await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow,
					slidingExpiration);
			}
			else
			{
				_logger.LogDebug(
					"Cache:PublishedElection: Using cached data for the key [{InstanceKey}] and request of [{@Request}].",
					instanceKey, request);
			}

			return result;
		}
		catch (Exception exception)
		{
			// throw; rethrows the same exception with its original stack trace, so callers see the
			// inner failure after it has been logged with the request.
			_logger.LogError(exception, "PublishedElection: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<ElectionLinkRecords> GetElectionLinks(GetElectionLinkRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetElectionLinks), request);
		try
		{
			//Fetch from the DB if the cache is not being passed a StateK, or an election is excluded
			if (request.StateK.IsNullOrEmpty() || request.ExcludeElecK.HasValue)
			{
				_logger.LogDebug(
					"Cache:ElectionLinks: The cache is not being used for the request of [{@Request}].", request);
				return await _electionService.GetElectionLinks(request);
			}

			// For example, StateK "WA" with ExcludeElecK null reaches this point. The same StateK
			// with ExcludeElecK 12, or an empty StateK, was sent straight to the inner service
			// above.
			var clearCache = request.ClearCache;
			request.ClearCache = false;
			var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
			var slidingExpiration = TimeSpan.FromMinutes(60);

			// The key depends only on StateK; requests with an ExcludeElecK were routed away above,
			// so only results without an exclusion are cached here.
			var key = DistributedCacheKeys.GetElectionLinksForStateKKey(request.StateK);
			var instanceKey = _appSettings.InstanceName + key;

			if (clearCache)
			{
				_logger.LogDebug(
					"Cache:ElectionLinks: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].",
					instanceKey, request);
				_cache.Remove(key);
			}

			var result = await _cache.GetRecordAsync<ElectionLinkRecords>(key);

			// Only null counts as a miss here; any non-null cached ElectionLinkRecords is returned
			// as is, however empty.
			if (result == null)
			{
				_logger.LogDebug(
					"Cache:ElectionLinks: Data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].",
					instanceKey, request);
				result = await _electionService.GetElectionLinks(request);
				await _cache.SetRecordAsync(key, result,
					absoluteExpirationRelativeToNow, slidingExpiration);
			}
			else
			{
				_logger.LogDebug(
					"Cache:ElectionLinks: Using cached data for the InstanceKey [{key}] and request of [{@Request}].",
					instanceKey, request);
			}

			return result;
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "ElectionLinks: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<ElectionModel>> GetCreatedElections(GetElectionRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCreatedElections), request);
		try
		{
			//Fetch from the DB if the cache is not being passed an ElecK
			if (request.ElecK is null or 0)
			{
				_logger.LogDebug(
					"Cache:CreatedElection: The cache is not being used for the request of [{@Request}].",
					request);
				return await _electionService.GetCreatedElections(request);
			}

			var clearCache = request.ClearCache;
			request.ClearCache = false;
			var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
			var slidingExpiration = TimeSpan.FromMinutes(60);
			// Unlike the published-elections key, this key is built from ElecK alone, so
			// CultureInfoK on the request does not change which entry is read or written.
			var key = DistributedCacheKeys.GetCreatedElectionForElecKKey((int)request.ElecK);
			var instanceKey = _appSettings.InstanceName + key;

			if (clearCache)
			{
				_logger.LogDebug(
					"Cache:CreatedElection: Key [{InstanceKey}] removed from Cache for a request of [{@Request}].",
					instanceKey, request);
				_cache.Remove(key);
			}
			var result = await _cache.GetRecordAsync<IEnumerable<ElectionModel>>(key);

			// A null read is the only miss; an empty cached sequence is served from the cache like
			// any other value.
			if (result == null)
			{
				_logger.LogDebug(
					"Cache:CreatedElection: Election data was NOT in cache for the key [{InstanceKey}] and request of [{@Request}].",
					instanceKey, request);
				result = await _electionService.GetCreatedElections(request);
				await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow,
					slidingExpiration);
			}
			else
			{
				_logger.LogDebug(
					"Cache:CreatedElection: Using cached election data for the key [{InstanceKey}] and request of [{@Request}].",
					instanceKey, request);
			}

			return result;
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "CreatedElection: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	/// <summary>
	/// This method is not cached, and neither are GetOffices, both race lookups,
	/// GetCreatedCandidates, GetBallotMeasureRecords, GetVotingDistricts and
	/// IsCandidatePartnerEndorsed. Each only wraps the inner call with logging, and ClearCache on
	/// their requests is left untouched.
	/// </summary>
	public async Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevels(GetOfficeLevelRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetOfficeLevels), request);
		try
		{
			return await _electionService.GetOfficeLevels(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "OfficeLevels: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<PoliticalOfficeModel>> GetOffices(GetOfficeRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetOffices), request);
		try
		{
			return await _electionService.GetOffices(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "Offices: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	/// <summary>
	/// The return type is fully qualified to the VgFinal namespace, which sets it apart from the
	/// unqualified RaceModel returned by GetCreatedRaces.
	/// </summary>
	public async Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>> GetPublishedRaces(GetRaceRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetPublishedRaces), request);
		try
		{
			return await _electionService.GetPublishedRaces(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "PublishedRaces: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<RaceModel>> GetCreatedRaces(GetRaceRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCreatedRaces), request);
		try
		{
			return await _electionService.GetCreatedRaces(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "CreatedRaces: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<IVG.Data.Models.VgFinal.PublishedCandidateModel>> GetPublishedCandidates(
		GetCandidateRequest request, Func<string, string, string, Task<string>>? translateFunction = null)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetPublishedCandidates), request);
		try
		{
			//Fetch from the DB if the cache is not being passed an ElecK and RaceK and CanK
			if (request.ElecK is null or 0 ||
				request.RaceK is null or 0 ||
				request.CanK is null or 0)
			{
				_logger.LogDebug(
					"Cache:PublishedCandidates: The cache is not being used for the request of [{@Request}].",
					request);
				// A request missing any of ElecK, RaceK or CanK, or with one of them 0, is
				// forwarded here with its translateFunction and ClearCache unchanged.
				return await _electionService.GetPublishedCandidates(request, translateFunction);
			}

			var clearCache = request.ClearCache;
			request.ClearCache = false;
			var absoluteExpirationRelativeToNow = TimeSpan.FromHours(24);
			var slidingExpiration = TimeSpan.FromMinutes(60);

			// All three identifiers are known to be non-null and non-zero, so the casts cannot
			// fail. The key covers ElecK, RaceK, CanK, CultureInfoK and IncludeProperties but not
			// translateFunction. A cache hit therefore returns what an earlier caller's translate
			// function produced.
			var key = DistributedCacheKeys.GetPublishedCandidatesForElecKRaceKCanKIncludePropertiesKey(
				(int)request.ElecK, (int)request.RaceK, (int)request.CanK, request.CultureInfoK,
				request.IncludeProperties);
			var instanceKey = _appSettings.InstanceName + key;

			if (clearCache)
			{
				_logger.LogDebug(
					"Cache:PublishedCandidates: Key [{instanceKey}] removed from Cache for a request of [{@Request}].",
					instanceKey, request);
				_cache.Remove(key);
			}

			var result = await _cache.GetRecordAsync<IEnumerable<IVG.Data.Models.VgFinal.PublishedCandidateModel>>(key);

			if (result == null)
			{
				_logger.LogDebug(
					"Cache:PublishedCandidates: Data was NOT in cache for the key [{instanceKey}] and request of [{@Request}].",
					instanceKey, request);
				// On a miss the inner service runs with this caller's translateFunction, and its
				// output is stored for later requests that build the same key.
				result = await _electionService.GetPublishedCandidates(request, translateFunction);
				await _cache.SetRecordAsync(key, result, absoluteExpirationRelativeToNow,
					slidingExpiration);
			}
			else
			{
				_logger.LogDebug(
					"Cache:PublishedCandidates: Using cached data for the key [{instanceKey}] and request of [{@Request}].",
					instanceKey, request);
			}

			return result;
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "PublishedCandidates: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateProfileBackgroundAsync(
		GetCandidateRequest request)
	{
		//Note: Since we know that the Component and Controller could use the 'ForSelect' parameter, we would only
		//use cache if we could ensure that we could only set and get cache if that parameter is NOT set.
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCandidateProfileBackgroundAsync), request);
		try
		{
			// Each candidate-profile method from here on bypasses the cache entirely and records
			// that choice in a debug entry before calling the inner service.
			_logger.LogDebug(
				"Cache:GetCandidateProfileBackground: Always call DB for the request of [{@Request}].",
				request);
			return await _electionService.GetCandidateProfileBackgroundAsync(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "GetCandidateProfileBackground: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateProfileScorecardAsync(
		GetCandidateRequest request)
	{
		//Note: Since we know that the Component and Controller could use the 'ForSelect' parameter, we would only
		//use cache if we could ensure that we could only set and get cache if that parameter is NOT set.
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCandidateProfileScorecardAsync), request);
		try
		{
			_logger.LogDebug(
				"Cache:GetCandidateProfileScorecard: Always call DB for the request of [{@Request}].",
				request);
			return await _electionService.GetCandidateProfileScorecardAsync(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "GetCandidateProfileScorecard: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateProfileContributionAsync(
		GetCandidateRequest request)
	{
		//Note: Since we know that the Component and Controller could use the 'ForSelect' parameter, we would only
		//use cache if we could ensure that we could only set and get cache if that parameter is NOT set.
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCandidateProfileContributionAsync), request);
		try
		{
			_logger.LogDebug(
				"Cache:GetCandidateProfileContribution: Always call DB for the request of [{@Request}].",
				request);
			return await _electionService.GetCandidateProfileContributionAsync(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "GetCandidateProfileContribution: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateProfileEndorsementAsync(
		GetCandidateRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCandidateProfileEndorsementAsync), request);
		try
		{
			//Note: Since we know that the Component and Controller could use the 'ForSelect' parameter, we would only
			//use cache if we could ensure that we could only set and get cache if that parameter is NOT set.
			_logger.LogDebug(
				"Cache:GetCandidateProfileEndorsement: Always call DB for the request of [{@Request}].",
				request);
			return await _electionService.GetCandidateProfileEndorsementAsync(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "GetCandidateProfileEndorsement: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(
		GetCandidateRequest request, Func<string, string, string, Task<string>>? translateFunction = null)
	{
		//Note: Since we know that the Component and Controller could use the 'ForSelect' parameter, we would only
		//use cache if we could ensure that we could only set and get cache if that parameter is NOT set.
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCandidateQuestionnaireAsync), request);
		try
		{
			_logger.LogDebug(
				"Cache:GetCandidateQuestions: Always call DB for the request of [{@Request}].",
				request);
			// translateFunction is forwarded unchanged, as it is in GetCandidateNotesAsync.
			return await _electionService.GetCandidateQuestionnaireAsync(request, translateFunction);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "GetCandidateQuestions: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(GetCandidateRequest request,
		Func<string, string, string, Task<string>>? translateFunction = null)
	{
		//Note: Since we know that the Component and Controller could use the 'ForSelect' parameter, we would only
		//use cache if we could ensure that we could only set and get cache if that parameter is NOT set.
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCandidateNotesAsync), request);
		try
		{
			_logger.LogDebug(
				"Cache:GetCandidateNotes: Always call DB for the request of [{@Request}].",
				request);
			return await _electionService.GetCandidateNotesAsync(request, translateFunction);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "GetCandidateNotes: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<PersonModel>> GetCreatedCandidates(GetCandidateRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetCreatedCandidates), request);
		try
		{
			return await _electionService.GetCreatedCandidates(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "CreatedCandidates: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	public async Task<IEnumerable<VgFinalBallotMeasureRecord>> GetBallotMeasureRecords(GetBallotMeasureRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetBallotMeasureRecords), request);
		try
		{
			return await _electionService.GetBallotMeasureRecords(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "BallotMeasures: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	/// <summary>
	/// The request type comes from IVG.Libs.VotingDistricts rather than this namespace and is
	/// passed on without changes.
	/// </summary>
	public async Task<IEnumerable<IVG.Data.Models.VotingDistrictModel>> GetVotingDistricts(IVG.Libs.VotingDistricts.VotingDistrictRequestModel request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(GetVotingDistricts), request);
		try
		{
			return await _electionService.GetVotingDistricts(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "VotingDistricts: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}

	/// <summary>
	/// The boolean is returned as the inner service produced it; a failure is logged and rethrown
	/// like in every other method.
	/// </summary>
	public async Task<bool> IsCandidatePartnerEndorsed(GetIsPartnerEndorsedRequest request)
	{
		using var logger = _logger.LogEntryExit(this, LogLevel.Trace, nameof(IsCandidatePartnerEndorsed), request);
		try
		{
			return await _electionService.IsCandidatePartnerEndorsed(request);
		}
		catch (Exception exception)
		{
			_logger.LogError(exception, "IsCandidatePartnerEndorsed: An error occurred while fetching data for request = [{@Request}].", request);
			throw;
		}
	}
}
