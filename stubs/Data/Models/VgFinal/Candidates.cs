// Stand-in for the maker's data library (IVG.Data): published (VgFinal) candidate, race, ballot measure and scorecard models.

using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.Base;
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;

namespace IVG.Data.Models.VgFinal;

/// <summary>
/// A published candidate with its race.
/// </summary>
public class CandidateModel : ICandidateBasic
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public string First { get; set; } = string.Empty;

    public string Last { get; set; } = string.Empty;

    public string FullName { get; set; } = string.Empty;

    public int? GradeK { get; set; }

    /// <summary>
    /// The grade shown on the candidate's rating card.
    /// </summary>
    public CandidateGradeModel? DisplayGrade { get; set; }

    public PoliticalPartyModel PoliticalParty { get; set; } = new();

    /// <summary>
    /// The key of the candidate's party.
    /// </summary>
    public string PartyK => PoliticalParty?.PartyK ?? string.Empty;

    public WinnerStatusModel WinnerStatus { get; set; } = new();

    public string? PublicPhone { get; set; }

    public string? OfficePhone { get; set; }

    public string? PublicEmail { get; set; }

    public string? OfficeEmail { get; set; }

    public List<CandidateUrlTypeLinkModel> Links { get; set; } = new();

    public RaceModel? Race { get; set; }

    public string PhotoUrl => GetPhotoUrl(CanK);

    /// <summary>
    /// The address of the candidate's photo.
    /// </summary>
    public static string GetPhotoUrl(int canK) => $"https://images.tordevik.example/candidates/{canK}.jpg";

    /// <summary>
    /// Whether a candidate's listing links to the full profile: always in a preview election (key
    /// above 10000); otherwise only once the race is ready to publish and the election shows
    /// profiles or research, or, from the ratings stage on, for a rated candidate (grade above 0).
    /// A guide that lists only the candidates links to no profile.
    /// </summary>
    public static bool GetShouldShowDetailsLink(int gradeK, VgFinalRaceRecord race, VgFinalElectionRecord election)
    {
        if (election.ElecK > 10000)
        {
            return true;
        }

        if (!race.IsReadyToPublish)
        {
            return false;
        }

        var publishType = election.ElecPublishTypeK ?? (int)ElecPublishType.Profiles;
        if (publishType >= (int)ElecPublishType.Ratings)
        {
            return gradeK > 0;
        }

        return publishType == (int)ElecPublishType.Profiles || publishType == (int)ElecPublishType.Research;
    }
}

/// <summary>
/// A published candidate as shown on the profile page.
/// </summary>
public class PublishedCandidateModel
{
    public CandidateModel Candidate { get; set; } = new();
}

/// <summary>
/// One of a candidate's links: a website, a social media page and so on.
/// </summary>
public class CandidateUrlTypeLinkModel
{
    /// <summary>
    /// The link's address.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public UrlTypeModel UrlType { get; set; } = new();
}

/// <summary>
/// A kind of link (for example "Campaign Website" or "Facebook") with its icon.
/// </summary>
public class UrlTypeModel
{
    public string UrlTypeName { get; set; } = string.Empty;

    public string? LogoUrl { get; set; }

    public int SortOrder { get; set; }
}

/// <summary>
/// A published race.
/// </summary>
public class RaceModel
{
    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public string Text { get; set; } = string.Empty;

    public int OfficeLevelK { get; set; }

    public bool DisplayJudicialRating { get; set; }

    public ElectionModel? Election { get; set; }
}

/// <summary>
/// A published ballot measure with its election.
/// </summary>
public class BallotMeasureModel
{
    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    public string Text { get; set; } = string.Empty;

    public ElectionModel? Election { get; set; }
}

/// <summary>
/// A group of scorecards from organizations of one leaning.
/// </summary>
public class PublishedScorecardGroup
{
    public enum ScorecardGroupType
    {
        Conservative,
        Liberal
    }

    public ScorecardGroupType GroupType { get; set; }

    public List<PublishedScorecard> Scorecards { get; set; } = new();
}

/// <summary>
/// One organization's score for a candidate.
/// </summary>
public class PublishedScorecard
{
    public string Organization { get; set; } = string.Empty;

    public string? OrganizationUrl { get; set; }

    public string? Description { get; set; }

    public string Score { get; set; } = string.Empty;

    public string Year { get; set; } = string.Empty;
}

/// <summary>
/// A survey question with the candidate's answer.
/// </summary>
public class CandidateQuestionModel : LocalizedModel
{
    /// <summary>
    /// The question's category as first asked, used to group the questions.
    /// </summary>
    public int OriginalCategoryK { get; set; }

    public QuestionCategoryModel Category { get; set; } = new();

    public string Question { get; set; } = string.Empty;

    public string Answer { get; set; } = string.Empty;

    public string? Annotations { get; set; }

    public List<CandidateNoteModel> QuestionNotes { get; set; } = new();

    public string QuestionText(string? cultureInfoK) => Localize(cultureInfoK, nameof(Question), Question) ?? string.Empty;

    public string AnswerText(string? cultureInfoK) => Localize(cultureInfoK, nameof(Answer), Answer) ?? string.Empty;

    public string? AnnotationsText(string? cultureInfoK) => Localize(cultureInfoK, nameof(Annotations), Annotations);
}

/// <summary>
/// A researched note on a candidate or on one of its answers.
/// </summary>
public class CandidateNoteModel : LocalizedModel
{
    public int SortOrder { get; set; }

    public string Note { get; set; } = string.Empty;

    public string? NoteCaption { get; set; }

    public bool ShowDisclaimer { get; set; }

    public string? SourceUrl { get; set; }

    public string? SourceLinkText { get; set; }

    /// <summary>
    /// The captured image of the source, if any.
    /// </summary>
    public string? Image { get; set; }

    public DateTime? ImageDate { get; set; }

    public string? ImageURL { get; set; }

    public string NoteText(string? cultureInfoK) => Localize(cultureInfoK, nameof(Note), Note) ?? string.Empty;

    public string? NoteCaptionText(string? cultureInfoK) => Localize(cultureInfoK, nameof(NoteCaption), NoteCaption);
}
