/*
 * Serves election data to callers by turning request objects into lists of filter expressions and
 * passing them to repositories or a stored procedure. Methods returning published elections,
 * races, candidates and ballot measures query the VgFinal repositories, while the "Created"
 * methods query the VG repositories. Several published results are then changed in place: their
 * text fields are replaced with versions for the request's CultureInfoK before the collection is
 * returned. Each public method throws ArgumentNullException for a null request before any query
 * runs. Nothing but the injected dependencies is kept between calls.
 */
using jaldeRia.Shared.Utilities;

using IVG.Data.Records.VGFinal;
using IVG.Data.Repositories.VgFinal;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Services;
using System.Linq.Expressions;
using IVG.Data.Db.VgFinal;
using Microsoft.AspNetCore.Components.Forms;
using IVG.Libs;
using IVG.Data.Db.VG;
using Microsoft.Extensions.Primitives;
using IVG.Data.Records.VGFinal;
using IVG.Data.Libs.Extensions;
using IVG.Libs.VotingDistricts;

namespace jaldeRia.Shared.Services.Election
{
    /// <summary>
    /// Stateless apart from the constructor-injected dependencies, so every method builds its own
    /// filter list from the request it receives.
    /// </summary>
    public class ElectionService : IElectionService
    {
        private ILogger<ElectionService> _logger;
        /// <summary>
        /// The VgFinal repositories (this field through _vgFinalBallotMeasureRepository) back the
        /// methods that return published data; the fully qualified VG repositories below back the
        /// "Created" methods.
        /// </summary>
        private IElectionRepository _vgFinalElectionRepository;
        private IRaceRepository _vgFinalRaceRepository;
        private ICandidateRepository _vgFinalCandidateRepository;
        private IBallotMeasureRepository _vgFinalBallotMeasureRepository;
        private IVG.Data.Repositories.VG.IElectionRepository _vgElectionRepository;
        private IVG.Data.Repositories.VG.IRaceRepository _vgRaceRepository;
        private IVG.Data.Repositories.VG.IPersRepository _vgPersRepository;
        private IVotingDistrictService _votingDistrictService;
        private ILookupService _lookupService;

        /// <summary>
        /// The parameters have the same names as the fields, so each assignment needs the explicit
        /// this. prefix; without it the parameter would only be assigned to itself.
        /// </summary>
        public ElectionService(
            ILogger<ElectionService> _logger
            , IElectionRepository _vgFinalElectionRepository
            , IRaceRepository _vgFinalRaceRepository
            , ICandidateRepository _vgFinalCandidateRepository
            , IBallotMeasureRepository _vgFinalBallotMeasureRepository
            , IVG.Data.Repositories.VG.IElectionRepository _vgElectionRepository
            , IVG.Data.Repositories.VG.IRaceRepository _vgRaceRepository
            , IVG.Data.Repositories.VG.IPersRepository _vgPersRepository
            , IVotingDistrictService _votingDistrictService
            , ILookupService _lookupService
            )
        {
            this._logger = _logger;
            this._vgFinalElectionRepository = _vgFinalElectionRepository;
            this._vgFinalRaceRepository = _vgFinalRaceRepository;
            this._vgFinalCandidateRepository = _vgFinalCandidateRepository;
            this._vgFinalBallotMeasureRepository = _vgFinalBallotMeasureRepository;
            this._vgElectionRepository = _vgElectionRepository;
            this._vgRaceRepository = _vgRaceRepository;
            this._vgPersRepository = _vgPersRepository;
            this._votingDistrictService = _votingDistrictService;
            this._lookupService = _lookupService;
        }

        /// <summary>
        /// Only request.StateK reaches the query, which is a stored procedure call; ExcludeElecK
        /// and the instance repositories play no part here.
        /// </summary>
        public async Task<ElectionLinkRecords> GetElectionLinks(GetElectionLinkRequest request)
        {
            _logger.LogEntryExit(
              this
              , LogLevel.Trace // log level
              , nameof(GetElectionLinks) // function name
              , request  // args, must match method call
              );

            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            ElectionLinkRecords returnRecords = new ElectionLinkRecords();

            // The empty ElectionLinkRecords made just above is replaced by whatever the stored
            // procedure returns.
            returnRecords = await IVG.Data.Db.StoredProcedures.GetElectionLinksForState(request.StateK);

            return returnRecords;
        }


        /// <summary>
        /// Selects non-preview elections for the state dated today or later. Together with the
        /// recent and past variants below, this splits a state's elections by date. With today as
        /// reference: an election next week is future; one held yesterday with DisplayUntilDate
        /// tomorrow is recent; one held yesterday with DisplayUntilDate last week is past.
        /// </summary>
        private async Task<IEnumerable<ElectionLinkRecord>> GetFuturePublishedLinks(GetElectionLinkRequest request) 
        {
            IEnumerable<ElectionLinkRecord> returnValue = new List<ElectionLinkRecord>();

            List<Expression<Func<ElecF, bool>>> filterList = new List<Expression<Func<ElecF, bool>>>();
            {
                // ToUpper on both sides makes the state match case-insensitive, so "ca" in the
                // request matches a stored "CA".
                filterList.Add((x => x.StateK.ToUpper() == request.StateK.ToUpper()));
                filterList.Add((x => x.ElecDay >= DateTime.Today));
                // Keys below 10000 are the non-preview range; GetPublishedElections applies the
                // same limit when Preview is false.
                filterList.Add((x => x.ElecK < 10000));

            }
            if(request.ExcludeElecK.HasValue) 
            { 
                // Copying the value into a local means the expression captures a plain int, not a
                // read of the request's nullable property.
                int excludeElecK = request.ExcludeElecK.Value;
                filterList.Add((x => x.ElecK != excludeElecK));
            }

            returnValue = await _vgFinalElectionRepository.GetElectionRecordLinksAsync(filterList);

            return returnValue;
        }

        /// <summary>
        /// Recent means the election day has passed but DisplayUntilDate is still today or later,
        /// so the election stays listed until that date.
        /// </summary>
        private async Task<IEnumerable<ElectionLinkRecord>> GetRecentPublishedLinks(GetElectionLinkRequest request)
        {
            IEnumerable<ElectionLinkRecord> returnValue = new List<ElectionLinkRecord>();

            List<Expression<Func<ElecF, bool>>> filterList = new List<Expression<Func<ElecF, bool>>>();
            {
                filterList.Add((x => x.StateK.ToUpper() == request.StateK.ToUpper()));
                filterList.Add((x => x.ElecDay < DateTime.Today));
                filterList.Add((x => x.DisplayUntilDate >= DateTime.Today));
                filterList.Add((x => x.ElecK < 10000));

            }
            if (request.ExcludeElecK.HasValue)
            {
                int excludeElecK = request.ExcludeElecK.Value;
                filterList.Add((x => x.ElecK != excludeElecK));
            }

            returnValue = await _vgFinalElectionRepository.GetElectionRecordLinksAsync(filterList);

            return returnValue;
        }

        /// <summary>
        /// Past means both the election day and DisplayUntilDate are before today, which makes it
        /// disjoint from the recent set.
        /// </summary>
        private async Task<IEnumerable<ElectionLinkRecord>> GetPastPublishedLinks(GetElectionLinkRequest request)
        {
            IEnumerable<ElectionLinkRecord> returnValue = new List<ElectionLinkRecord>();

            List<Expression<Func<ElecF, bool>>> filterList = new List<Expression<Func<ElecF, bool>>>();
            {
                filterList.Add((x => x.StateK.ToUpper() == request.StateK.ToUpper()));
                filterList.Add((x => x.ElecDay < DateTime.Today));
                filterList.Add((x => x.DisplayUntilDate < DateTime.Today));
                filterList.Add((x => x.ElecK < 10000));

            }
            if (request.ExcludeElecK.HasValue)
            {
                int excludeElecK = request.ExcludeElecK.Value;
                filterList.Add((x => x.ElecK != excludeElecK));
            }

            returnValue = await _vgFinalElectionRepository.GetElectionRecordLinksAsync(filterList);

            return returnValue;
        }

        /// <summary>
        /// Reads the created (VG) election table and has neither the 10000 key limit nor the
        /// exclusion, so every state election dated today or later is included.
        /// </summary>
        private async Task<IEnumerable<ElectionLinkRecord>> GetFutureCreatedLinks(GetElectionLinkRequest request)
        {
            List<Expression<Func<ElecT, bool>>> filterList = new List<Expression<Func<ElecT, bool>>>();
            {
                filterList.Add((x => x.StateK.ToUpper() == request.StateK.ToUpper()));
                filterList.Add((x => x.ElecDay >= DateTime.Today));
            }

            return await _vgElectionRepository.GetElectionRecordLinkAsync(filterList);
        }


        /// <summary>
        /// Builds filters from whichever request fields are set. It fetches published elections
        /// with their races and ballot measures, replaces their text fields with the request's
        /// culture, and fills each election's OfficeLevels list before returning the same
        /// collection.
        /// </summary>
        public async Task<IEnumerable<VgFinalElectionRecord>> GetPublishedElections(GetElectionRequest request) 
        {
            _logger.LogEntryExit(
                this
                , LogLevel.Trace // log level
                , nameof(GetPublishedElections) // function name
                , request  // args
                );

            if (request == null) 
            { 
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<ElecF, bool>>> filterList = new List<Expression<Func<ElecF, bool>>>();

            // When StateK is null or empty no state filter is added, so elections from all states
            // can match.
            if (!request.StateK.IsNullOrEmpty())
            {
                filterList.Add((x => x.StateK.ToUpper() == request.StateK.ToUpper()));
            }
            if (request.FutureOnly == true)
            {
                filterList.Add((x => x.ElecDay >= DateTime.Today));
            }
            // The comparison is strict: an election held on SinceDate itself is left out.
            if (request.SinceDate != null)
            {
                filterList.Add((x => x.ElecDay > request.SinceDate));
            }
            if (request.ElecK != null)
            {
                var elecK = request.ElecK;
                filterList.Add((x => x.ElecK == elecK));
            }
            // The Preview flag picks the key range. True selects keys above 10000 and false
            // selects keys below 10000, so an election with key 10000 matches neither.
            if (request.Preview)
            {
                filterList.Add((x => x.ElecK > 10000));
            }
            else
            {
                filterList.Add((x => x.ElecK < 10000));
            }


            var result = await _vgFinalElectionRepository.GetElectionRecordsAsync(filterList);

            // The returned records are changed in place. Each text property is overwritten with
            // the result of its matching ...Text(culture) method for the request's CultureInfoK.
            foreach (VgFinalElectionRecord election in result) 
            {
                election.ElecAlert = election.ElecAlertText(request.CultureInfoK);
                election.ElecNote = election.ElecNoteText(request.CultureInfoK);
                election.ElecPresidentialNote = election.ElecPresidentialNoteText(request.CultureInfoK);

                foreach (VgFinalRaceRecord race in election.Races)
                {
                    race.OfficeLevelAlert = race.OfficeLevelAlertText(request.CultureInfoK);
                    race.RaceAlert = race.RaceAlertText(request.CultureInfoK);
                }

                foreach (VgFinalBallotMeasureRecord ballotMeasure in election.BallotMeasures)
                {
                    ballotMeasure.Alert = ballotMeasure.AlertText(request.CultureInfoK);
                    ballotMeasure.BallotLanguage = ballotMeasure.BallotLanguageText(request.CultureInfoK);
                    ballotMeasure.WhatItMeans = ballotMeasure.WhatItMeansText(request.CultureInfoK);
                    ballotMeasure.WhatItMeansAccept = ballotMeasure.WhatItMeansAcceptText(request.CultureInfoK);
                    ballotMeasure.WhatItMeansReject = ballotMeasure.WhatItMeansRejectText(request.CultureInfoK);
                    ballotMeasure.TermForAccept = ballotMeasure.TermForAcceptText(request.CultureInfoK);
                    ballotMeasure.TermForReject = ballotMeasure.TermForRejectText(request.CultureInfoK);

                    foreach (VgFinalBallotMeasureNoteRecord note in ballotMeasure.Notes)
                    {
                        note.Note = note.NoteText(request.CultureInfoK);
                    }
                }

                //// OFFICELEVELS 
                foreach(var offLev in election.Races.Select((x => x.OfficeLevelK)).Distinct().ToList())
                {
                    // Each distinct office level key is looked up only once per election. For
                    // example, races at levels 3, 3 and 5 give two lookups, for 3 and 5. A lookup
                    // that gives null is skipped.
                    var officeLevel = _lookupService.DictPoliticalOfficeLevels[offLev];
                    if(officeLevel is not null)
                    {
                        election.OfficeLevels.Add(officeLevel);
                    }
                }

                // The extra office level entry keyed 60 is added only when the election has at
                // least one ballot measure. It is appended after the race-derived levels.
                if(election.BallotMeasures.Count > 0)
                {
                    var bmClass = _lookupService.DictPoliticalOfficeLevels[60];
                    if (bmClass is not null)
                    {
                        election.OfficeLevels.Add(bmClass);//+bm class
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same optional state, future, date and key filters as the published query, but run
        /// against the created (VG) elections with no Preview key range and no text localisation.
        /// </summary>
        public async Task<IEnumerable<ElectionModel>> GetCreatedElections(GetElectionRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<ElecT, bool>>> filterList = new List<Expression<Func<ElecT, bool>>>();

            if (!request.StateK.IsNullOrEmpty())
            {
                filterList.Add(x => x.StateK.ToUpper() == request.StateK.ToUpper());
            }
            if (request.FutureOnly == true)
            {
                // This compares with the current time, not with today's date. An election whose
                // ElecDay is midnight today therefore fails this test, while the published query's
                // >= Today test keeps it.
                filterList.Add(x => x.ElecDay > DateTime.Now);
            }
            if (request.SinceDate != null)
            {
                filterList.Add(x => x.ElecDay > request.SinceDate);
            }
            if (request.ElecK != null)
            {
                filterList.Add(x => x.ElecK == request.ElecK);
            }

            // IncludeProperties is passed to the repository unchanged; this method does no parsing
            // of it.
            string includeProperties = request.IncludeProperties;

            return await _vgElectionRepository.GetAsync(filterList, includeProperties);
        }

        public async Task<IEnumerable<PoliticalOfficeLevelModel>> GetOfficeLevels(GetOfficeLevelRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            // A null ElecK becomes 0, and the culture is always passed as "en-US", whatever
            // culture the request holds.
            return await _vgFinalElectionRepository.GetOfficeLevelsAsync(request.ElecK ?? 0, "en-US");
        }

        /// <summary>
        /// Every office key that is set adds an equality filter. With no keys set the list stays
        /// empty and the repository receives no conditions.
        /// </summary>
        public async Task<IEnumerable<PoliticalOfficeModel>> GetOffices(GetOfficeRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            var filterList = new List<Expression<Func<OfficeT, bool>>>();

            if (request.ElecK != null)
            {
                filterList.Add(x => x.ElecK == request.ElecK);
            }
            if (request.OfficeK != null)
            {
                filterList.Add(x => x.OfficeK == request.OfficeK);
            }
            if (request.OfficeLevelK != null)
            {
                filterList.Add(x => x.OfficeLevelK == request.OfficeLevelK);
            }

            string includeProperties = request.IncludeProperties;

            return await _vgElectionRepository.GetAsync(filterList, includeProperties);
        }

        public async Task<IEnumerable<IVG.Data.Models.VgFinal.RaceModel>> GetPublishedRaces(GetRaceRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<RaceF, bool>>> filterList = new List<Expression<Func<RaceF, bool>>>();

            if (request.RaceK != null)
            {
                filterList.Add(x => x.RaceK == request.RaceK);
            }
            if (request.ElecK != null)
            {
                filterList.Add(x => x.ElecK == request.ElecK);
            }
            if (request.OfficeLevelK != null)
            {
                // OfficeLevelK on the entity is cast to int so it can be compared with the
                // request's key.
                filterList.Add(x => (int)x.OfficeLevelK == request.OfficeLevelK);
            }

            string includeProperties = request.IncludeProperties;

            return await _vgFinalRaceRepository.GetAsync(filterList, includeProperties);
        }

        public async Task<IEnumerable<IVG.Data.Models.VG.RaceModel>> GetCreatedRaces(GetRaceRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<RaceT, bool>>> filterList = new List<Expression<Func<RaceT, bool>>>();

            if (request.RaceK != null)
            {
                filterList.Add(x => x.RaceK == request.RaceK);
            }

            string includeProperties = request.IncludeProperties;

            return await _vgRaceRepository.GetAsync(filterList, includeProperties);
        }

        /// <summary>
        /// The candidate filters are built by AddFiltersForGetPublishedCandidate. The repository's
        /// results are returned as they come, with no localisation pass.
        /// </summary>
        public async Task<IEnumerable<PublishedCandidateModel>> GetPublishedCandidates(GetCandidateRequest request, Func<string?, string?, string?, Task<string>>? TranslateFunction = null)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<CanF, bool>>> filterList = new List<Expression<Func<CanF, bool>>>();

            AddFiltersForGetPublishedCandidate(request, filterList);

            string? includeProperties = request.IncludeProperties;

            var results = await _vgFinalCandidateRepository.GetPublishedCandidatesAsync(filterList, includeProperties);
            return results;
        }



        /// <summary>
        /// Adds one equality filter for each of CanK, RaceK and ElecK that is set; with none set
        /// the list stays empty. The expressions read the request fields when they are evaluated,
        /// not when they are added.
        /// </summary>
        private void AddFiltersForGetPublishedCandidate(GetCandidateRequest request, List<Expression<Func<CanF, bool>>> filterList)
        {
            if (request.CanK != null)
            {
                filterList.Add(x => x.CanK == request.CanK);
            }
            if (request.RaceK != null)
            {
                filterList.Add(x => x.RaceK == request.RaceK);
            }
            if (request.ElecK != null)
            {
                filterList.Add(x => x.ElecK == request.ElecK);
            }
        }

        /// <summary>
        /// Same three optional key filters as above but for the candidate data entity. They are
        /// shared by the four profile methods, the questionnaire and the notes query, so a change
        /// here affects all of them.
        /// </summary>
        private void AddFiltersForGetCandidateData(GetCandidateRequest request, List<Expression<Func<CanDataF, bool>>> filterList)
        {
            if (request.CanK != null)
            {
                filterList.Add(x => x.CanK == request.CanK);
            }
            if (request.RaceK != null)
            {
                filterList.Add(x => x.RaceK == request.RaceK);
            }
            if (request.ElecK != null)
            {
                filterList.Add(x => x.ElecK == request.ElecK);
            }
        }

        /// <summary>
        /// Background, scorecard, contribution and endorsement profiles below follow the same
        /// pattern. A null check is followed by the shared candidate data filters and a single
        /// repository call, with the result returned as it is.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileBackgroundModel>> GetCandidateProfileBackgroundAsync(GetCandidateRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<CanDataF, bool>>> filterList = new List<Expression<Func<CanDataF, bool>>>();

            AddFiltersForGetCandidateData(request, filterList);

            return await _vgFinalCandidateRepository.GetCandidateDataBackgroundAsync(filterList);
        }

        public async Task<IEnumerable<CandidateProfileScorecardModel>> GetCandidateProfileScorecardAsync(GetCandidateRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<CanDataF, bool>>> filterList = new List<Expression<Func<CanDataF, bool>>>();

            AddFiltersForGetCandidateData(request, filterList);

            return await _vgFinalCandidateRepository.GetCandidateDataScorecardAsync(filterList);
        }

        public async Task<IEnumerable<CandidateProfileContributionModel>> GetCandidateProfileContributionAsync(GetCandidateRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<CanDataF, bool>>> filterList = new List<Expression<Func<CanDataF, bool>>>();

            AddFiltersForGetCandidateData(request, filterList);

            return await _vgFinalCandidateRepository.GetCandidateDataContributionAsync(filterList);
        }

        public async Task<IEnumerable<CandidateProfileEndorsementModel>> GetCandidateProfileEndorsementAsync(GetCandidateRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<CanDataF, bool>>> filterList = new List<Expression<Func<CanDataF, bool>>>();

            AddFiltersForGetCandidateData(request, filterList);

            return await _vgFinalCandidateRepository.GetCandidateDataEndorsementAsync(filterList);
        }

        /// <summary>
        /// Only the null request check throws. Any exception inside the try is logged and turned
        /// into an empty list, so callers cannot tell a failure from a candidate with no
        /// questionnaire.
        /// </summary>
        public async Task<IEnumerable<CandidateProfileQuestionnaireModel>> GetCandidateQuestionnaireAsync(
             GetCandidateRequest request, Func<string?, string?, string?, Task<string>>? translateFunction = null)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            try
            {
                List<Expression<Func<CanDataF, bool>>> filterList = new List<Expression<Func<CanDataF, bool>>>();

                AddFiltersForGetCandidateData(request, filterList);

                // null is passed as the repository's final argument here, so the request's
                // IncludeProperties is not used.
                var result = await _vgFinalCandidateRepository.GetCandidateQuestionnaireAsync(filterList, null);
                foreach (var candidate in result)
                {
                    foreach (var ques in candidate.CandidateQuestions)
                    {
                        // Category comes from the static lookup keyed by the question's original
                        // category key. Question, answer and annotations are then localised in
                        // place.
                        ques.Category = LookupStatic.GetCategory(ques.OriginalCategoryK);
                        ques.Question = ques.QuestionText((request.CultureInfoK));
                        ques.Answer = ques.AnswerText(request.CultureInfoK);
                        ques.Annotations = ques.AnnotationsText(request.CultureInfoK);
                        // Each question note's text and caption are replaced with the request's
                        // culture.
                        foreach (var note in ques.QuestionNotes)
                        {
                            note.Note = note.NoteText(request.CultureInfoK);
                            note.Note = note.NoteText(request.CultureInfoK);
                            note.NoteCaption = note.NoteCaptionText(request.CultureInfoK);
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return new List<CandidateProfileQuestionnaireModel>();
        }

        public async Task<IEnumerable<CandidateProfileNotesModel>> GetCandidateNotesAsync(
             GetCandidateRequest request, Func<string?, string?, string?, Task<string>>? translateFunction = null)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // As with the questionnaire, any exception after the null check is logged and an empty
            // list is returned in its place.
            try
            {
                List<Expression<Func<CanDataF, bool>>> filterList = new List<Expression<Func<CanDataF, bool>>>();

                AddFiltersForGetCandidateData(request, filterList);

                // When NoteSectionK is null, 9 is cast to the QuesT enum and used as the section.
                var result = await _vgFinalCandidateRepository.GetCandidateNotesAsync(filterList, (IVG.Data.Libs.DbEnums.QuesT)(request.NoteSectionK ?? 9), null);

                foreach (var candidate in result)
                {
                    foreach (var note in candidate.Notes)
                    {
                        // Each candidate's notes are localised in place for the request's culture.
                        note.Note = note.NoteText(request.CultureInfoK);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return new List<CandidateProfileNotesModel>();
        }

        /// <summary>
        /// CanK is compared with the person key. The person entity itself is the candidate record
        /// in the created data.
        /// </summary>
        public async Task<IEnumerable<PersonModel>> GetCreatedCandidates(GetCandidateRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<PersT, bool>>> filterList = new List<Expression<Func<PersT, bool>>>();

            if (request.CanK != null)
            {
                filterList.Add(x => x.PersK == request.CanK);
            }
            if (request.RaceK != null)
            {
                // A person matches when the race key equals either their RaceK or their RaceSecK,
                // so candidates linked through the secondary race are returned as well.
                filterList.Add(x => x.RaceK == request.RaceK || x.RaceSecK == request.RaceK);
            }


            string? includeProperties = request.IncludeProperties;

            return await _vgPersRepository.GetAsync(filterList, includeProperties);
        }

        /// <summary>
        /// The filters are built from BallotMeasureK and ElecK when set. The results are localised
        /// with the same field-by-field pass that GetPublishedElections uses for ballot measures.
        /// </summary>
        public async Task<IEnumerable<VgFinalBallotMeasureRecord>> GetBallotMeasureRecords(GetBallotMeasureRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            List<Expression<Func<BallotMeasureF, bool>>> filterList = new List<Expression<Func<BallotMeasureF, bool>>>();

            if (request.BallotMeasureK != null)
            {
                filterList.Add(x => x.BallotMeasureK == request.BallotMeasureK);
            }
            if (request.ElecK != null)
            {
                filterList.Add(x => x.ElecK == request.ElecK);
            }

            string? includeProperties = request.IncludeProperties;

            var result =  await _vgFinalBallotMeasureRepository.GetAsync(filterList, includeProperties);

            // The records are changed in place. Each ballot measure and each of its notes has its
            // text swapped for the CultureInfoK version before the collection is returned.
            foreach (VgFinalBallotMeasureRecord ballotMeasure in result)
            {
                ballotMeasure.Alert = ballotMeasure.AlertText(request.CultureInfoK);
                ballotMeasure.BallotLanguage = ballotMeasure.BallotLanguageText(request.CultureInfoK);
                ballotMeasure.WhatItMeans = ballotMeasure.WhatItMeansText(request.CultureInfoK);
                ballotMeasure.WhatItMeansAccept = ballotMeasure.WhatItMeansAcceptText(request.CultureInfoK);
                ballotMeasure.WhatItMeansReject = ballotMeasure.WhatItMeansRejectText(request.CultureInfoK);
                ballotMeasure.TermForAccept = ballotMeasure.TermForAcceptText(request.CultureInfoK);
                ballotMeasure.TermForReject = ballotMeasure.TermForRejectText(request.CultureInfoK);

                foreach (VgFinalBallotMeasureNoteRecord note in ballotMeasure.Notes)
                {
                    note.Note = note.NoteText(request.CultureInfoK);
                }
            }

            return result;
        }

        public async Task<IEnumerable<VotingDistrictModel>> GetVotingDistricts(VotingDistrictRequestModel request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // The district lookup is handed entirely to the voting district service; only the null
            // check happens here.
            return await _votingDistrictService.GetDistricts(request);
        }

        public async Task<bool> IsCandidatePartnerEndorsed(GetIsPartnerEndorsedRequest request)
        {
            ArgumentNullException.ThrowIfNull(request);
            ArgumentNullException.ThrowIfNull("PartnerK", nameof(request.PartnerK));
            // PartnerK and CanK go to the person repository, which gives the endorsement answer.
            return await _vgPersRepository.IsCandidatePartnerEndorsed(request.PartnerK, request.CanK);
        }
    }
}
