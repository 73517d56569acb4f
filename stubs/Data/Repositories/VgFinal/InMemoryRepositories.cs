// Stand-in for the maker's data library (IVG.Data.Repositories.VgFinal): the repositories of the
// published voter-guide data over the in-memory store. The filter expressions run on the entities
// built from the store's rows (navigations joined), and the matching rows come back as models and
// records.

using System.Linq.Expressions;
using IVG.Data.Db.VgFinal;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;
using jaldeRia.Stubs;

namespace IVG.Data.Repositories.VgFinal;

public class InMemoryElectionRepository : IElectionRepository
{
    private readonly DataStore _store;

    public InMemoryElectionRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<ElectionLinkRecord>> GetElectionRecordLinksAsync(List<Expression<Func<ElecF, bool>>> filters)
    {
        lock (_store.Sync)
        {
            var elections = ElectionTables.Where(ElectionTables.Published(_store).Elections, filters);
            return Task.FromResult<IEnumerable<ElectionLinkRecord>>(elections.OrderBy(x => x.ElecDay)
                .Select(x => ElectionTables.Link(x.ElecK, x.Text, x.ElecDay)).ToList());
        }
    }

    public Task<IEnumerable<VgFinalElectionRecord>> GetElectionRecordsAsync(List<Expression<Func<ElecF, bool>>> filters)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.Published(_store).Elections, filters).Select(x => x.ElecK).ToHashSet();
            return Task.FromResult<IEnumerable<VgFinalElectionRecord>>(_store.PublishedElections
                .Where(x => keys.Contains(x.ElecK))
                .OrderBy(x => x.ElecDay)
                .Select(x => ElectionTables.ElectionRecord(_store, x, withContents: true))
                .ToList());
        }
    }

    public Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevelsAsync(int elecK, string cultureInfoK)
    {
        lock (_store.Sync)
        {
            return Task.FromResult<IEnumerable<PoliticalOfficeLevelModel>>(ElectionTables.OfficeLevelsOf(_store, elecK, cultureInfoK));
        }
    }

    public Task<IEnumerable<VgFinalRaceCandidateRecord>> GetRaceCandidatesAsync(List<Expression<Func<RaceCandidateV, bool>>> filters)
    {
        lock (_store.Sync)
        {
            var canKs = ElectionTables.Where(ElectionTables.Published(_store).RaceCandidates, filters).Select(x => x.CanK).ToHashSet();
            var rows = _store.PublishedCandidates.Where(x => canKs.Contains(x.CanK)).ToList();
            // A running mate is listed with the candidate it runs with, not again on its own.
            var mates = rows.Where(x => x.RunningMateCanK != null && x.RunningMateCanK != x.CanK)
                .Select(x => x.RunningMateCanK!.Value).ToHashSet();
            return Task.FromResult<IEnumerable<VgFinalRaceCandidateRecord>>(rows
                .Where(x => !mates.Contains(x.CanK))
                .OrderBy(x => x.SortOrder).ThenBy(x => x.Last).ThenBy(x => x.First)
                .Select(x => ElectionTables.RaceCandidateRecord(_store, x))
                .ToList());
        }
    }

    /// <summary>
    /// includeProperties is ignored in this stub, here and in every other query of this file that
    /// takes it, so the records and models come back built the same whatever related rows it names.
    /// The repository interfaces describe it as naming the related rows to load with the matching
    /// rows.
    /// </summary>
    public Task<PagedResults<VgFinalElectionRecord>> GetAsyncPaged<TKey>(List<Expression<Func<ElecF, bool>>> filters,
        Expression<Func<ElecF, TKey>> orderBy, string includeProperties, int page, int pageSize, string cultureInfoK)
    {
        lock (_store.Sync)
        {
            var elections = ElectionTables.Where(ElectionTables.Published(_store).Elections, filters);
            return Task.FromResult(ElectionTables.Page(elections, orderBy, x => x.ElecK, page, pageSize, elecF =>
            {
                var row = _store.PublishedElections.First(x => x.ElecK == elecF.ElecK);
                var record = ElectionTables.ElectionRecord(_store, row, withContents: true);
                record.ElecAlert = record.ElecAlertText(cultureInfoK);
                record.ElecNote = record.ElecNoteText(cultureInfoK);
                record.ElecPresidentialNote = record.ElecPresidentialNoteText(cultureInfoK);
                record.OfficeLevels = ElectionTables.OfficeLevelsOf(_store, row.ElecK, cultureInfoK);
                return record;
            }));
        }
    }
}

public class InMemoryRaceRepository : IRaceRepository
{
    private readonly DataStore _store;

    public InMemoryRaceRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>> GetAsync(List<Expression<Func<RaceF, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.Published(_store).Races, filters).Select(x => x.RaceK).ToHashSet();
            return Task.FromResult<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>>(_store.PublishedRaces
                .Where(x => keys.Contains(x.RaceK))
                .OrderBy(x => x.ElecK).ThenBy(x => x.OfficeLevelK).ThenBy(x => x.OfficeSeqK).ThenBy(x => x.RaceK)
                .Select(x => ElectionTables.RaceModel(_store, x))
                .ToList());
        }
    }
}

public class InMemoryCandidateRepository : ICandidateRepository
{
    private readonly DataStore _store;

    public InMemoryCandidateRepository(DataStore store)
    {
        _store = store;
    }

    /// <summary>The candidate rows whose research data matches every filter.</summary>
    private List<PublishedCandidateRow> Matching(List<Expression<Func<CanDataF, bool>>> filters)
    {
        var keys = ElectionTables.Where(ElectionTables.Published(_store).CandidateData, filters).Select(x => x.CanK).ToHashSet();
        return _store.PublishedCandidates.Where(x => keys.Contains(x.CanK))
            .OrderBy(x => x.ElecK).ThenBy(x => x.RaceK).ThenBy(x => x.SortOrder).ThenBy(x => x.CanK)
            .ToList();
    }

    private Task<IEnumerable<T>> Sections<T>(List<Expression<Func<CanDataF, bool>>> filters, Func<PublishedCandidateRow, T> map)
    {
        lock (_store.Sync)
        {
            return Task.FromResult<IEnumerable<T>>(Matching(filters).Select(map).ToList());
        }
    }

    public Task<IEnumerable<PublishedCandidateModel>> GetPublishedCandidatesAsync(List<Expression<Func<CanF, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.Published(_store).Candidates, filters).Select(x => x.CanK).ToHashSet();
            return Task.FromResult<IEnumerable<PublishedCandidateModel>>(_store.PublishedCandidates
                .Where(x => keys.Contains(x.CanK))
                .OrderBy(x => x.ElecK).ThenBy(x => x.RaceK).ThenBy(x => x.SortOrder).ThenBy(x => x.CanK)
                .Select(x => new PublishedCandidateModel { Candidate = ElectionTables.CandidateModel(_store, x) })
                .ToList());
        }
    }

    public Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateDataBackgroundAsync(List<Expression<Func<CanDataF, bool>>> filters)
    {
        return Sections(filters, row => new CandidateProfileBackgroundModel
        {
            CanK = row.CanK,
            RaceK = row.RaceK,
            ElecK = row.ElecK,
            BgEduc = row.Background.BgEduc,
            BgVocation = row.Background.BgVocation,
            BgAffilOrgs = row.Background.BgAffilOrgs,
            BgPolHeld = row.Background.BgPolHeld,
            BgPolSought = row.Background.BgPolSought,
        });
    }

    public Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateDataScorecardAsync(List<Expression<Func<CanDataF, bool>>> filters)
    {
        return Sections(filters, row =>
        {
            var scorecards = row.Scorecards
                .Select(s => (s, org: _store.RatingOrgs.FirstOrDefault(o => o.VRatingOrgK == s.VRatingOrgK)))
                .Where(x => x.org != null)
                .ToList();
            var groups = new[] { PublishedScorecardGroup.ScorecardGroupType.Conservative, PublishedScorecardGroup.ScorecardGroupType.Liberal }
                .Select(type => new PublishedScorecardGroup
                {
                    GroupType = type,
                    Scorecards = scorecards
                        .Where(x => string.Equals(x.org!.Leaning, type.ToString(), StringComparison.OrdinalIgnoreCase))
                        .OrderBy(x => x.org!.Name).ThenByDescending(x => x.s.Year)
                        .Select(x => new PublishedScorecard
                        {
                            Organization = x.org!.Name,
                            OrganizationUrl = x.org.Url,
                            Description = x.org.Description,
                            Score = x.s.Score,
                            Year = x.s.Year,
                        })
                        .ToList(),
                })
                .Where(x => x.Scorecards.Count > 0)
                .ToList();
            return new CandidateProfileScorecardModel { CanK = row.CanK, RaceK = row.RaceK, ElecK = row.ElecK, ScorecardGroups = groups };
        });
    }

    public Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateDataContributionAsync(List<Expression<Func<CanDataF, bool>>> filters)
    {
        return Sections(filters, row =>
        {
            List<ContributionRow> Of(bool received, bool conservative) =>
                row.Contributions.Where(x => x.Received == received && x.Conservative == conservative).ToList();
            // A leaning's block on the profile lists both sides, so a side without gifts is empty
            // text rather than null.
            string Lines(List<ContributionRow> gifts) => string.Join("\n", gifts.Select(x => x.Name));

            // DonFr* are the gifts from the candidate, DonTo* the gifts to the candidate (the profile
            // lists DonFr* as given by the candidate and DonTo* as received by the candidate).
            var fromCons = Of(false, true);
            var fromLib = Of(false, false);
            var toCons = Of(true, true);
            var toLib = Of(true, false);
            return new CandidateProfileContributionModel
            {
                CanK = row.CanK,
                RaceK = row.RaceK,
                ElecK = row.ElecK,
                DonFrCons = fromCons.Count,
                DonFrConsDet = Lines(fromCons),
                DonFrLib = fromLib.Count,
                DonFrLibDet = Lines(fromLib),
                DonToCons = toCons.Count,
                DonToConsDet = Lines(toCons),
                DonToLib = toLib.Count,
                DonToLibDet = Lines(toLib),
            };
        });
    }

    public Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateDataEndorsementAsync(List<Expression<Func<CanDataF, bool>>> filters)
    {
        return Sections(filters, row =>
        {
            var endorsers = row.EndorserKs
                .Select(k => _store.Endorsers.FirstOrDefault(x => x.EndorserK == k))
                .Where(x => x != null)
                .Select(x => x!)
                .ToList();
            List<string> Of(string leaning) => endorsers
                .Where(x => string.Equals(x.Leaning, leaning, StringComparison.OrdinalIgnoreCase))
                .Select(x => x.Name).OrderBy(x => x).ToList();
            string? Lines(List<string> names) => names.Count == 0 ? null : string.Join("\n", names);

            var cons = Of("Conservative");
            var lib = Of("Liberal");
            var other = Of("Other");
            var candidates = Of("Candidate");
            return new CandidateProfileEndorsementModel
            {
                CanK = row.CanK,
                RaceK = row.RaceK,
                ElecK = row.ElecK,
                EndorseConsCount = cons.Count,
                EndorseCons = Lines(cons),
                EndorseLibCount = lib.Count,
                EndorseLib = Lines(lib),
                EndorseOtherCount = other.Count,
                EndorseOther = Lines(other),
                EndorseFrCanCount = candidates.Count,
                EndorseFrCan = Lines(candidates),
                ShowEndorDisclaimer = row.ShowEndorDisclaimer,
            };
        });
    }

    public Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(List<Expression<Func<CanDataF, bool>>> filters, string? includeProperties)
    {
        return Sections(filters, row => new CandidateProfileQuestionnaireModel
        {
            CanK = row.CanK,
            RaceK = row.RaceK,
            ElecK = row.ElecK,
            ElectionPublishType = _store.PublishedElections.FirstOrDefault(x => x.ElecK == row.ElecK)?.ElecPublishTypeK,
            RaceIsReadyToPublish = _store.PublishedRaces.FirstOrDefault(x => x.RaceK == row.RaceK)?.IsReadyToPublish,
            ShowSurveyDisclaimer = row.ShowSurveyDisclaimer,
            CandidateQuestions = row.SurveyAnswers.Select(x => new CandidateQuestionModel
            {
                OriginalCategoryK = x.OriginalCategoryK,
                Question = x.Question,
                Answer = x.Answer,
                Annotations = x.Annotations,
                Translations = ElectionTables.Copy(x.Translations),
                QuestionNotes = x.Notes.OrderBy(n => n.SortOrder).Select(ElectionTables.Note).ToList(),
            }).ToList(),
        });
    }

    public Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(List<Expression<Func<CanDataF, bool>>> filters, QuesT noteSection, string? includeProperties)
    {
        return Sections(filters, row => new CandidateProfileNotesModel
        {
            CanK = row.CanK,
            RaceK = row.RaceK,
            ElecK = row.ElecK,
            Notes = row.Notes.Where(x => x.NoteSectionK == (int)noteSection)
                .OrderBy(x => x.SortOrder)
                .Select(ElectionTables.Note)
                .ToList(),
        });
    }

    public Task<PagedResults<CandidateModel>> GetAsyncPaged<TKey>(List<Expression<Func<CanF, bool>>> filters, Expression<Func<CanF, TKey>> orderBy,
        string includeProperties, int page, int pageSize)
    {
        lock (_store.Sync)
        {
            var candidates = ElectionTables.Where(ElectionTables.Published(_store).Candidates, filters);
            return Task.FromResult(ElectionTables.Page(candidates, orderBy, x => x.CanK, page, pageSize,
                canF => ElectionTables.CandidateModel(_store, _store.PublishedCandidates.First(x => x.CanK == canF.CanK))));
        }
    }
}

public class InMemoryBallotMeasureRepository : IBallotMeasureRepository
{
    private readonly DataStore _store;

    public InMemoryBallotMeasureRepository(DataStore store)
    {
        _store = store;
    }

    public Task<IEnumerable<VgFinalBallotMeasureRecord>> GetAsync(List<Expression<Func<BallotMeasureF, bool>>> filters, string? includeProperties)
    {
        lock (_store.Sync)
        {
            var keys = ElectionTables.Where(ElectionTables.Published(_store).BallotMeasures, filters).Select(x => x.BallotMeasureK).ToHashSet();
            return Task.FromResult<IEnumerable<VgFinalBallotMeasureRecord>>(_store.BallotMeasures
                .Where(x => keys.Contains(x.BallotMeasureK))
                .OrderBy(x => x.ElecK).ThenBy(x => x.OfficeSeqK).ThenBy(x => x.BallotMeasureK)
                .Select(x => ElectionTables.BallotMeasureRecord(_store, x, withElection: true))
                .ToList());
        }
    }

    public Task<PagedResults<BallotMeasureModel>> GetAsyncPaged<TKey>(List<Expression<Func<BallotMeasureF, bool>>> filters,
        Expression<Func<BallotMeasureF, TKey>> orderBy, string includeProperties, int page, int pageSize)
    {
        lock (_store.Sync)
        {
            var measures = ElectionTables.Where(ElectionTables.Published(_store).BallotMeasures, filters);
            return Task.FromResult(ElectionTables.Page(measures, orderBy, x => x.BallotMeasureK, page, pageSize,
                measure => ElectionTables.BallotMeasureModel(_store, _store.BallotMeasures.First(x => x.BallotMeasureK == measure.BallotMeasureK))));
        }
    }
}
