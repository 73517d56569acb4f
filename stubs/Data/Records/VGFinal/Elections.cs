// Stand-in for the maker's data library (IVG.Data): published (VgFinal) election, race and race-candidate records.

using IVG.Data.Models.VG;
using IVG.Data.Models.VgFinal;
using IVG.Data.Records.Base;

namespace IVG.Data.Records.VGFinal;

/// <summary>
/// A published election with its races, ballot measures and the office levels they fall under.
/// Keys at or above 10000 are preview elections.
/// </summary>
public class VgFinalElectionRecord : LocalizedRecord
{
    public int ElecK { get; set; }

    public string StateK { get; set; } = string.Empty;

    public USStateModel? USState { get; set; }

    /// <summary>
    /// The election's long name.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public string ShortName { get; set; } = string.Empty;

    public DateTime ElecDay { get; set; }

    /// <summary>
    /// When the guide was last published.
    /// </summary>
    public DateTime? PubDate { get; set; }

    /// <summary>
    /// How far the guide is published (an ElecPublishType value).
    /// </summary>
    public int? ElecPublishTypeK { get; set; }

    public bool IsPrimary { get; set; }

    public bool IsSpecial { get; set; }

    /// <summary>
    /// A primary held within each party, whose races are split by party.
    /// </summary>
    public bool? IsWithinParty { get; set; }

    /// <summary>
    /// Whether the presidential race is shown with this election.
    /// </summary>
    public bool ShowPres { get; set; }

    public string? ElecAlert { get; set; }

    public string? ElecNote { get; set; }

    public string? ElecPresidentialNote { get; set; }

    public List<VgFinalRaceRecord> Races { get; set; } = new();

    public List<VgFinalBallotMeasureRecord> BallotMeasures { get; set; } = new();

    public List<PoliticalOfficeLevelModel> OfficeLevels { get; set; } = new();

    /// <summary>
    /// True when every race of the election is ready to publish (also when it has no races).
    /// </summary>
    public bool AllRacesReady => (Races ?? new()).All(x => x.IsReadyToPublish);

    /// <summary>
    /// The state name followed by the short name, for example "Texas 2024 General"; the state name
    /// is left out when the election has no state or its state is "--".
    /// </summary>
    public string GetElectionTitle()
    {
        var stateName = (USState?.StateK ?? "--") == "--" ? "" : USState?.Text ?? "";
        return (stateName + " " + ShortName).Trim();
    }

    public string? ElecAlertText(string? cultureInfoK) => Localize(cultureInfoK, nameof(ElecAlert), ElecAlert);

    public string? ElecNoteText(string? cultureInfoK) => Localize(cultureInfoK, nameof(ElecNote), ElecNote);

    public string? ElecPresidentialNoteText(string? cultureInfoK) => Localize(cultureInfoK, nameof(ElecPresidentialNote), ElecPresidentialNote);
}

/// <summary>
/// A published race of an election.
/// </summary>
public class VgFinalRaceRecord : LocalizedRecord
{
    public int RaceK { get; set; }

    public int ElecK { get; set; }

    /// <summary>
    /// The race title, for example "U.S. House of Representatives - District 3".
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public int OfficeLevelK { get; set; }

    public int OfficeTypeK { get; set; }

    public int OfficeSeqK { get; set; }

    public string? District { get; set; }

    public string? DistrictSuffix { get; set; }

    public string? Place { get; set; }

    /// <summary>
    /// The district the race is voted in, matched against the voter's districts.
    /// </summary>
    public string VotingDistrict { get; set; } = string.Empty;

    /// <summary>
    /// The party of a primary race; empty for a race open to all.
    /// </summary>
    public string? PrimaryPartyK { get; set; }

    public bool IsReadyToPublish { get; set; }

    public bool DisplayJudicialRating { get; set; }

    public bool ShowRunningMates { get; set; }

    public string? OfficeLevelAlert { get; set; }

    public string? RaceAlert { get; set; }

    /// <summary>
    /// The race title without the "U.S. House of Representatives - " prefix.
    /// </summary>
    public string FormatRaceTitle() => Text.Replace("U.S. House of Representatives - ", "");

    public string? OfficeLevelAlertText(string? cultureInfoK) => Localize(cultureInfoK, nameof(OfficeLevelAlert), OfficeLevelAlert);

    public string? RaceAlertText(string? cultureInfoK) => Localize(cultureInfoK, nameof(RaceAlert), RaceAlert);
}

/// <summary>
/// The little every candidate shape shares: its key.
/// </summary>
public interface ICandidateBasic
{
    int CanK { get; }
}

/// <summary>
/// A candidate as listed in a published race.
/// </summary>
public class VgFinalRaceCandidateRecord : ICandidateBasic
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public string First { get; set; } = string.Empty;

    public string Last { get; set; } = string.Empty;

    public string FullName { get; set; } = string.Empty;

    /// <summary>
    /// "Last, First", used to sort candidates by name.
    /// </summary>
    public string LastFirst => $"{Last}, {First}";

    public int SortOrder { get; set; }

    public PoliticalPartyModel PoliticalParty { get; set; } = new();

    public int? GradeK { get; set; }

    public CandidateGradeModel? Grade { get; set; }

    public WinnerStatusModel WinnerStatus { get; set; } = new();

    public bool HaveScorecards { get; set; }

    public bool HaveEndorsements { get; set; }

    public bool HaveContributions { get; set; }

    public bool HaveQuestionnaire { get; set; }

    /// <summary>
    /// True for a running mate listed as a candidate of its own.
    /// </summary>
    public bool IsRunningMateCandidate { get; set; }

    public VgFinalRaceCandidateRecord? RunningMate { get; set; }

    public List<CandidateUrlTypeLinkModel> Links { get; set; } = new();

    public string PhotoUrl => CandidateModel.GetPhotoUrl(CanK);
}

/// <summary>
/// An election as it is being prepared (not yet published).
/// </summary>
public class ElectionModel
{
    public int ElecK { get; set; }

    public string StateK { get; set; } = string.Empty;

    public USStateModel? USState { get; set; }

    public string Text { get; set; } = string.Empty;

    public string ShortName { get; set; } = string.Empty;

    public DateTime ElecDay { get; set; }

    /// <summary>
    /// The date the guide is expected to be published.
    /// </summary>
    public DateTime EstimPublicOn { get; set; }

    public int? ElecPublishTypeK { get; set; }

    public bool IsSpecial { get; set; }
}

/// <summary>
/// A link to one election's voter guide.
/// </summary>
public class ElectionLinkRecord
{
    public int ElecK { get; set; }

    public string Text { get; set; } = string.Empty;

    public DateTime ElecDay { get; set; }

    public int ElectionYear => ElecDay.Year;
}

/// <summary>
/// The election links of a state, sorted into upcoming, recent and past elections.
/// </summary>
public class ElectionLinkRecords
{
    /// <summary>
    /// Published elections from today on.
    /// </summary>
    public List<ElectionLinkRecord> FuturePublishedLinks { get; set; } = new();

    /// <summary>
    /// Published elections that are over but still shown.
    /// </summary>
    public List<ElectionLinkRecord> RecentPublishedLinks { get; set; } = new();

    /// <summary>
    /// Published elections no longer shown.
    /// </summary>
    public List<ElectionLinkRecord> PastPublishedLinks { get; set; } = new();

    /// <summary>
    /// Elections from today on whose guide is still being prepared.
    /// </summary>
    public List<ElectionLinkRecord> FutureCreatedLinks { get; set; } = new();

    /// <summary>
    /// Every published election: upcoming, recent and past.
    /// </summary>
    public IEnumerable<ElectionLinkRecord> AllPublishedLinks =>
        (FuturePublishedLinks ?? new()).Concat(RecentPublishedLinks ?? new()).Concat(PastPublishedLinks ?? new());

    /// <summary>
    /// The elections a voter may still look into: upcoming and recent published ones and upcoming
    /// ones still being prepared.
    /// </summary>
    public IEnumerable<ElectionLinkRecord> AllOtherInterestLinks =>
        (FuturePublishedLinks ?? new()).Concat(RecentPublishedLinks ?? new()).Concat(FutureCreatedLinks ?? new());
}

/// <summary>
/// An e-mail sign-up request. The site's code imports its static members (with a using static)
/// but uses none of them.
/// </summary>
public class VgFinalEmailSignupRequestRecord
{
}
