// Stand-in for the maker's database: how the election tables of the in-memory store are read. The
// rows are turned into the entities that the services' filter expressions run on (with their
// navigations joined), and into the models and records the repositories hand back. Every result is
// a new object, so a caller that changes it (the services localize records in place) leaves the
// store as it was.

using System.Linq.Expressions;
using IVG.Data.Db.VG;
using IVG.Data.Db.VgFinal;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.VGFinal;

namespace jaldeRia.Stubs;

internal static class ElectionTables
{
    internal const string English = "en-US";

    /// <summary>Ballot measures are listed under this office level.</summary>
    internal const int BallotMeasureOfficeLevelK = 60;

    /// <summary>The rows for which every filter holds (all rows when there is none).</summary>
    internal static IEnumerable<T> Where<T>(IEnumerable<T> rows, IEnumerable<Expression<Func<T, bool>>>? filters)
    {
        // The filters run as compiled C# on these objects rather than as translated SQL, so a
        // navigation left null throws here instead of failing the filter. CreatedElections,
        // Offices, CreatedRaces and Persons set no navigations.
        var query = rows.AsQueryable();
        foreach (var filter in filters ?? Enumerable.Empty<Expression<Func<T, bool>>>())
        {
            query = query.Where(filter);
        }
        return query.ToList();
    }

    /// <summary>One page (numbered from 1) of the rows ordered by the given key.</summary>
    internal static PagedResults<TResult> Page<T, TKey, TResult>(IEnumerable<T> rows, Expression<Func<T, TKey>> orderBy,
        Func<T, object> thenBy, int page, int pageSize, Func<T, TResult> map)
    {
        var ordered = rows.OrderBy(orderBy.Compile()).ThenBy(thenBy).ToList();
        var pageNumber = Math.Max(page, 1);
        var items = pageSize > 0
            ? ordered.Skip((pageNumber - 1) * pageSize).Take(pageSize)
            : ordered;
        return new PagedResults<TResult>
        {
            Results = items.Select(map).ToList(),
            TotalCount = ordered.Count,
            Page = pageNumber,
            PageSize = pageSize,
        };
    }

    internal static Dictionary<string, Dictionary<string, string>> Copy(Dictionary<string, Dictionary<string, string>>? translations)
    {
        return (translations ?? new()).ToDictionary(x => x.Key,
            x => new Dictionary<string, string>(x.Value ?? new()), StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>A field's text in a culture from a translations table, else null.</summary>
    internal static string? Translated(Dictionary<string, Dictionary<string, string>>? translations, string? cultureInfoK, string field)
    {
        return IVG.Data.Models.Base.TranslationLookup.Find(translations, cultureInfoK, field);
    }

    // Lookups

    internal static USStateModel? State(DataStore store, string? stateK)
    {
        var row = store.States.FirstOrDefault(x => string.Equals(x.StateK, (stateK ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        return row == null ? null : CopyState(row);
    }

    internal static USStateModel CopyState(USStateModel row) => new()
    {
        StateK = row.StateK,
        Text = row.Text,
        Abbrev = row.Abbrev,
        ElecInfoText = row.ElecInfoText,
        ElecVoterRegUrl = row.ElecVoterRegUrl,
        ElecDistrictInfoUrl = row.ElecDistrictInfoUrl,
        ElecAbsenteeBallotUrl = row.ElecAbsenteeBallotUrl,
        ElecPollingPlaceUrl = row.ElecPollingPlaceUrl,
    };

    internal static PoliticalOfficeLevelModel OfficeLevel(PoliticalOfficeLevelModel row, string? cultureInfoK) => new()
    {
        OfficeLevelK = row.OfficeLevelK,
        Value = row.Text(cultureInfoK),
        Translations = Copy(row.Translations),
    };

    internal static CandidateGradeModel? Grade(DataStore store, int? gradeK)
    {
        var row = store.CandidateGrades.FirstOrDefault(x => x.GradeK == gradeK);
        return row == null ? null : CopyGrade(row, row.Text);
    }

    internal static CandidateGradeModel CopyGrade(CandidateGradeModel row, string text) => new()
    {
        GradeK = row.GradeK,
        Text = text,
        Score = row.Score,
        SortOrder = row.SortOrder,
        Translations = Copy(row.Translations),
    };

    internal static PoliticalPartyModel Party(DataStore store, string? partyK)
    {
        var row = store.Parties.FirstOrDefault(x => string.Equals(x.PartyK, partyK, StringComparison.OrdinalIgnoreCase));
        return new PoliticalPartyModel { PartyK = row?.PartyK ?? partyK ?? "", Text = row?.Text ?? "" };
    }

    internal static WinnerStatusModel WinnerStatus(DataStore store, string? code)
    {
        var row = store.WinnerStatuses.FirstOrDefault(x => x.WinnerStatusCode == (code ?? ""));
        return row == null
            ? new WinnerStatusModel()
            : new WinnerStatusModel { WinnerStatusCode = row.WinnerStatusCode, Value = row.Value, Color = row.Color, Translations = Copy(row.Translations) };
    }

    internal static List<CandidateUrlTypeLinkModel> Links(DataStore store, PublishedCandidateRow row)
    {
        return row.Links
            .Select(link => (link, type: store.UrlTypes.FirstOrDefault(t => t.UrlTypeK == link.UrlTypeK) ?? new UrlTypeRow()))
            .OrderBy(x => x.type.SortOrder)
            .Select(x => new CandidateUrlTypeLinkModel
            {
                Text = x.link.Text,
                UrlType = new UrlTypeModel { UrlTypeName = x.type.UrlTypeName, LogoUrl = x.type.LogoUrl, SortOrder = x.type.SortOrder },
            })
            .ToList();
    }

    // Entities of the published data, joined as the database's navigations join them

    internal sealed class PublishedEntities
    {
        public List<ElecF> Elections { get; } = new();
        public List<RaceF> Races { get; } = new();
        public List<CanF> Candidates { get; } = new();
        public List<CanDataF> CandidateData { get; } = new();
        public List<BallotMeasureF> BallotMeasures { get; } = new();
        public List<RaceCandidateV> RaceCandidates { get; } = new();
    }

    internal static PublishedEntities Published(DataStore store)
    {
        var entities = new PublishedEntities();
        var elections = new Dictionary<int, ElecF>();
        foreach (var row in store.PublishedElections)
        {
            var elecF = new ElecF
            {
                ElecK = row.ElecK,
                StateK = row.StateK,
                Text = row.Text,
                ElecDay = row.ElecDay,
                DisplayUntilDate = row.DisplayUntilDate,
            };
            elections[row.ElecK] = elecF;
            entities.Elections.Add(elecF);
        }

        var races = new Dictionary<int, RaceF>();
        foreach (var row in store.PublishedRaces.Where(x => elections.ContainsKey(x.ElecK)))
        {
            var raceF = new RaceF
            {
                RaceK = row.RaceK,
                ElecK = row.ElecK,
                OfficeLevelK = (byte)row.OfficeLevelK,
                ElecKNavigation = elections[row.ElecK],
            };
            races[row.RaceK] = raceF;
            elections[row.ElecK].RaceFs.Add(raceF);
            entities.Races.Add(raceF);
        }

        foreach (var row in store.PublishedCandidates.Where(x => races.ContainsKey(x.RaceK)))
        {
            var data = new CanDataF
            {
                CanK = row.CanK,
                RaceK = row.RaceK,
                ElecK = row.ElecK,
                SurvAns = row.SurveyAnswers.Count == 0 ? null : string.Join("\n", row.SurveyAnswers.Select(x => x.Answer)),
            };
            entities.CandidateData.Add(data);
            entities.Candidates.Add(new CanF
            {
                CanK = row.CanK,
                RaceK = row.RaceK,
                ElecK = row.ElecK,
                FullName = row.FullName,
                Last = row.Last,
                GradeK = row.GradeK,
                RaceF = races[row.RaceK],
                CanDataF = data,
            });
            entities.RaceCandidates.Add(new RaceCandidateV
            {
                ElecK = row.ElecK,
                RaceK = row.RaceK,
                CanK = row.CanK,
                PrimaryPartyK = row.PartyK,
            });
        }

        foreach (var row in store.BallotMeasures.Where(x => elections.ContainsKey(x.ElecK)))
        {
            var measure = new BallotMeasureF
            {
                BallotMeasureK = row.BallotMeasureK,
                ElecK = row.ElecK,
                Text = row.Text,
                OfficeLevelK = (byte)row.OfficeLevelK,
                ElecKNavigation = elections[row.ElecK],
            };
            measure.BallotMeasureLs.Add(new BallotMeasureL
            {
                BallotMeasureK = row.BallotMeasureK,
                CultureInfoK = English,
                BallotLanguage = row.BallotLanguage,
                WhatItMeansAccept = row.WhatItMeansAccept,
                WhatItMeansReject = row.WhatItMeansReject,
            });
            foreach (var culture in row.Translations.Keys.Where(x => !string.Equals(x, English, StringComparison.OrdinalIgnoreCase)))
            {
                measure.BallotMeasureLs.Add(new BallotMeasureL
                {
                    BallotMeasureK = row.BallotMeasureK,
                    CultureInfoK = culture,
                    BallotLanguage = Translated(row.Translations, culture, nameof(BallotMeasureL.BallotLanguage)),
                    WhatItMeansAccept = Translated(row.Translations, culture, nameof(BallotMeasureL.WhatItMeansAccept)),
                    WhatItMeansReject = Translated(row.Translations, culture, nameof(BallotMeasureL.WhatItMeansReject)),
                });
            }
            elections[row.ElecK].BallotMeasureFs.Add(measure);
            entities.BallotMeasures.Add(measure);
        }

        return entities;
    }

    // Entities of the working data

    internal static List<ElecT> CreatedElections(DataStore store) =>
        store.CreatedElections.Select(x => new ElecT { ElecK = x.ElecK, StateK = x.StateK, ElecDay = x.ElecDay }).ToList();

    internal static List<OfficeT> Offices(DataStore store) =>
        store.Offices.Select(x => new OfficeT { OfficeK = x.OfficeK, ElecK = x.ElecK, OfficeLevelK = x.OfficeLevelK }).ToList();

    internal static List<RaceT> CreatedRaces(DataStore store) =>
        store.CreatedRaces.Select(x => new RaceT { RaceK = x.RaceK }).ToList();

    internal static List<PersT> Persons(DataStore store) =>
        store.Persons.Select(x => new PersT { PersK = x.PersK, RaceK = x.RaceK, RaceSecK = x.RaceSecK }).ToList();

    // Models and records

    internal static ElectionModel CreatedElection(DataStore store, CreatedElectionRow row) => new()
    {
        ElecK = row.ElecK,
        StateK = row.StateK,
        USState = State(store, row.StateK),
        Text = row.Text,
        ShortName = row.ShortName,
        ElecDay = row.ElecDay,
        EstimPublicOn = row.EstimPublicOn,
        ElecPublishTypeK = row.ElecPublishTypeK,
        IsSpecial = row.IsSpecial,
    };

    /// <summary>
    /// A published election in the shape of a created one (as a race or ballot measure points to
    /// it); the estimated publication date comes from the created election (a preview's created
    /// election is its key less 10000).
    /// </summary>
    internal static ElectionModel ElectionOf(DataStore store, PublishedElectionRow row)
    {
        var createdK = row.ElecK > 10000 ? row.ElecK - 10000 : row.ElecK;
        var created = store.CreatedElections.FirstOrDefault(x => x.ElecK == createdK);
        return new ElectionModel
        {
            ElecK = row.ElecK,
            StateK = row.StateK,
            USState = State(store, row.StateK),
            Text = row.Text,
            ShortName = row.ShortName,
            ElecDay = row.ElecDay,
            EstimPublicOn = created?.EstimPublicOn ?? row.PubDate ?? row.ElecDay,
            ElecPublishTypeK = row.ElecPublishTypeK,
            IsSpecial = row.IsSpecial,
        };
    }

    internal static ElectionLinkRecord Link(int elecK, string text, DateTime elecDay) => new()
    {
        ElecK = elecK,
        Text = text,
        ElecDay = elecDay,
    };

    /// <summary>The published election; with its races and ballot measures when asked.</summary>
    internal static VgFinalElectionRecord ElectionRecord(DataStore store, PublishedElectionRow row, bool withContents)
    {
        var record = new VgFinalElectionRecord
        {
            ElecK = row.ElecK,
            StateK = row.StateK,
            USState = State(store, row.StateK),
            Text = row.Text,
            ShortName = row.ShortName,
            ElecDay = row.ElecDay,
            PubDate = row.PubDate,
            ElecPublishTypeK = row.ElecPublishTypeK,
            IsPrimary = row.IsPrimary,
            IsSpecial = row.IsSpecial,
            IsWithinParty = row.IsWithinParty,
            ShowPres = row.ShowPres,
            ElecAlert = row.ElecAlert,
            ElecNote = row.ElecNote,
            ElecPresidentialNote = row.ElecPresidentialNote,
            Translations = Copy(row.Translations),
        };

        if (withContents)
        {
            record.Races = store.PublishedRaces.Where(x => x.ElecK == row.ElecK)
                .OrderBy(x => x.OfficeLevelK).ThenBy(x => x.OfficeSeqK).ThenBy(x => x.RaceK)
                .Select(RaceRecord).ToList();
            record.BallotMeasures = store.BallotMeasures.Where(x => x.ElecK == row.ElecK)
                .OrderBy(x => x.OfficeSeqK).ThenBy(x => x.BallotMeasureK)
                .Select(x => BallotMeasureRecord(store, x, withElection: false)).ToList();
        }

        return record;
    }

    /// <summary>The levels of the election's races, then the ballot-measure level when it has
    /// measures, named in the given culture.</summary>
    internal static List<PoliticalOfficeLevelModel> OfficeLevelsOf(DataStore store, int elecK, string? cultureInfoK)
    {
        var levelKs = store.PublishedRaces.Where(x => x.ElecK == elecK).Select(x => x.OfficeLevelK).Distinct().OrderBy(x => x).ToList();
        if (store.BallotMeasures.Any(x => x.ElecK == elecK))
        {
            levelKs.Add(BallotMeasureOfficeLevelK);
        }

        return levelKs.Distinct()
            .Select(k => store.OfficeLevels.FirstOrDefault(x => x.OfficeLevelK == k))
            .Where(x => x != null)
            .Select(x => OfficeLevel(x!, cultureInfoK))
            .ToList();
    }

    internal static VgFinalRaceRecord RaceRecord(PublishedRaceRow row) => new()
    {
        RaceK = row.RaceK,
        ElecK = row.ElecK,
        Text = row.Text,
        OfficeLevelK = row.OfficeLevelK,
        OfficeTypeK = row.OfficeTypeK,
        OfficeSeqK = row.OfficeSeqK,
        District = row.District,
        DistrictSuffix = row.DistrictSuffix,
        Place = row.Place,
        VotingDistrict = row.VotingDistrict,
        PrimaryPartyK = row.PrimaryPartyK,
        IsReadyToPublish = row.IsReadyToPublish,
        DisplayJudicialRating = row.DisplayJudicialRating,
        ShowRunningMates = row.ShowRunningMates,
        OfficeLevelAlert = row.OfficeLevelAlert,
        RaceAlert = row.RaceAlert,
        Translations = Copy(row.Translations),
    };

    internal static IVG.Data.Models.VgFinal.RaceModel RaceModel(DataStore store, PublishedRaceRow row)
    {
        var election = store.PublishedElections.FirstOrDefault(x => x.ElecK == row.ElecK);
        return new IVG.Data.Models.VgFinal.RaceModel
        {
            RaceK = row.RaceK,
            ElecK = row.ElecK,
            Text = row.Text,
            OfficeLevelK = row.OfficeLevelK,
            DisplayJudicialRating = row.DisplayJudicialRating,
            Election = election == null ? null : ElectionOf(store, election),
        };
    }

    internal static VgFinalBallotMeasureRecord BallotMeasureRecord(DataStore store, BallotMeasureRow row, bool withElection)
    {
        var endorsers = row.Endorsements
            .Select(e => (e, endorser: store.Endorsers.FirstOrDefault(x => x.EndorserK == e.EndorserK)))
            .Where(x => x.endorser != null)
            .Select(x => new VgFinalBallotMeasureEndorserRecord
            {
                EndorserName = x.endorser!.Name,
                Description = x.endorser.Description,
                Url = x.endorser.Url,
                IsFor = x.e.IsFor,
                VRatingWeightText = x.endorser.Leaning,
            })
            .ToList();
        var notes = row.Notes.OrderBy(x => x.SortOrder)
            .Select(x => new VgFinalBallotMeasureNoteRecord
            {
                BallotMeasureInfoTypeK = x.BallotMeasureInfoTypeK,
                BallotMeasureNoteTypeK = x.BallotMeasureNoteTypeK,
                SortOrder = x.SortOrder,
                Note = x.Note,
                ShowDisclaimer = x.ShowDisclaimer,
                SourceUrl = x.SourceUrl,
                SourceLinkText = x.SourceLinkText,
                Image = x.Image,
                ImageDate = x.ImageDate,
                ImageURL = x.ImageURL,
                Translations = Copy(x.Translations),
            })
            .ToList();
        var election = withElection ? store.PublishedElections.FirstOrDefault(x => x.ElecK == row.ElecK) : null;

        return new VgFinalBallotMeasureRecord
        {
            BallotMeasureK = row.BallotMeasureK,
            ElecK = row.ElecK,
            Text = row.Text,
            OfficeLevelK = row.OfficeLevelK,
            OfficeTypeK = row.OfficeTypeK,
            OfficeSeqK = row.OfficeSeqK,
            VotingDistrict = row.VotingDistrict,
            GradeK = row.GradeK,
            Alert = row.Alert,
            BallotLanguage = row.BallotLanguage,
            WhatItMeans = row.WhatItMeans,
            WhatItMeansAccept = row.WhatItMeansAccept,
            WhatItMeansReject = row.WhatItMeansReject,
            TermForAccept = row.TermForAccept,
            TermForReject = row.TermForReject,
            Translations = Copy(row.Translations),
            Endorsers = endorsers,
            Notes = notes,
            HaveEndorsements = endorsers.Count > 0,
            HaveArguments = notes.Any(x => x.BallotMeasureInfoTypeK == (int)IVG.Data.Libs.DbEnums.BallotMeasureInfoType.Argument),
            HaveFinancialData = notes.Any(x => x.BallotMeasureInfoTypeK == (int)IVG.Data.Libs.DbEnums.BallotMeasureInfoType.FinancialInformation),
            HaveOtherInformation = notes.Any(x => x.BallotMeasureInfoTypeK == (int)IVG.Data.Libs.DbEnums.BallotMeasureInfoType.OtherInformation),
            Election = election == null ? null : ElectionRecord(store, election, withContents: false),
        };
    }

    internal static BallotMeasureModel BallotMeasureModel(DataStore store, BallotMeasureRow row)
    {
        var election = store.PublishedElections.FirstOrDefault(x => x.ElecK == row.ElecK);
        return new BallotMeasureModel
        {
            BallotMeasureK = row.BallotMeasureK,
            ElecK = row.ElecK,
            Text = row.Text,
            Election = election == null ? null : ElectionOf(store, election),
        };
    }

    internal static CandidateModel CandidateModel(DataStore store, PublishedCandidateRow row)
    {
        var race = store.PublishedRaces.FirstOrDefault(x => x.RaceK == row.RaceK);
        return new CandidateModel
        {
            CanK = row.CanK,
            RaceK = row.RaceK,
            ElecK = row.ElecK,
            First = row.First,
            Last = row.Last,
            FullName = row.FullName,
            GradeK = row.GradeK,
            DisplayGrade = Grade(store, row.GradeK),
            PoliticalParty = Party(store, row.PartyK),
            WinnerStatus = WinnerStatus(store, row.WinnerStatusCode),
            PublicPhone = row.PublicPhone,
            OfficePhone = row.OfficePhone,
            PublicEmail = row.PublicEmail,
            OfficeEmail = row.OfficeEmail,
            Links = Links(store, row),
            Race = race == null ? null : RaceModel(store, race),
        };
    }

    internal static VgFinalRaceCandidateRecord RaceCandidateRecord(DataStore store, PublishedCandidateRow row)
    {
        var mate = row.RunningMateCanK == null ? null : store.PublishedCandidates.FirstOrDefault(x => x.CanK == row.RunningMateCanK);
        return new VgFinalRaceCandidateRecord
        {
            CanK = row.CanK,
            RaceK = row.RaceK,
            ElecK = row.ElecK,
            First = row.First,
            Last = row.Last,
            FullName = row.FullName,
            SortOrder = row.SortOrder,
            PoliticalParty = Party(store, row.PartyK),
            GradeK = row.GradeK,
            Grade = Grade(store, row.GradeK),
            WinnerStatus = WinnerStatus(store, row.WinnerStatusCode),
            HaveScorecards = row.Scorecards.Count > 0,
            HaveEndorsements = row.EndorserKs.Count > 0,
            HaveContributions = row.Contributions.Count > 0,
            HaveQuestionnaire = row.SurveyAnswers.Count > 0,
            IsRunningMateCandidate = store.PublishedCandidates.Any(x => x.RunningMateCanK == row.CanK),
            RunningMate = mate == null || mate.CanK == row.CanK ? null : RaceCandidateRecord(store, mate),
            Links = Links(store, row),
        };
    }

    internal static CandidateNoteModel Note(CandidateNoteRow row) => new()
    {
        SortOrder = row.SortOrder,
        Note = row.Note,
        NoteCaption = row.NoteCaption,
        ShowDisclaimer = row.ShowDisclaimer,
        SourceUrl = row.SourceUrl,
        SourceLinkText = row.SourceLinkText,
        Image = row.Image,
        ImageDate = row.ImageDate,
        ImageURL = row.ImageURL,
        Translations = Copy(row.Translations),
    };
}
