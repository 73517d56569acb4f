// Stand-in for the maker's data library (IVG.Data): published (VgFinal) candidate profile sections.

using IVG.Data.Models.VgFinal;

namespace IVG.Data.Records.VGFinal;

/// <summary>
/// A candidate's background. Each field is a list of items separated by new lines.
/// </summary>
public class CandidateProfileBackgroundModel
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    /// <summary>
    /// Education.
    /// </summary>
    public string? BgEduc { get; set; }

    /// <summary>
    /// Work and military service.
    /// </summary>
    public string? BgVocation { get; set; }

    /// <summary>
    /// Affiliations with organizations.
    /// </summary>
    public string? BgAffilOrgs { get; set; }

    /// <summary>
    /// Political offices held.
    /// </summary>
    public string? BgPolHeld { get; set; }

    /// <summary>
    /// Political offices sought.
    /// </summary>
    public string? BgPolSought { get; set; }
}

/// <summary>
/// A candidate's scorecards from rating organizations, grouped by the organizations' leaning.
/// </summary>
public class CandidateProfileScorecardModel
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public List<PublishedScorecardGroup> ScorecardGroups { get; set; } = new();

    public bool HaveScorecards => (ScorecardGroups ?? new()).Any(x => x.Scorecards?.Count > 0);
}

/// <summary>
/// Political contributions from and to the candidate, by leaning: the counts and the donors or
/// recipients (one per line).
/// </summary>
public class CandidateProfileContributionModel
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    /// <summary>
    /// Gifts from the candidate to conservative recipients.
    /// </summary>
    public int DonFrCons { get; set; }

    public string? DonFrConsDet { get; set; }

    /// <summary>
    /// Gifts from the candidate to liberal recipients.
    /// </summary>
    public int DonFrLib { get; set; }

    public string? DonFrLibDet { get; set; }

    /// <summary>
    /// Gifts to the candidate from conservative donors.
    /// </summary>
    public int DonToCons { get; set; }

    public string? DonToConsDet { get; set; }

    /// <summary>
    /// Gifts to the candidate from liberal donors.
    /// </summary>
    public int DonToLib { get; set; }

    public string? DonToLibDet { get; set; }

    public bool HaveGifts => DonFrCons > 0 || DonFrLib > 0 || DonToCons > 0 || DonToLib > 0;
}

/// <summary>
/// Endorsements of the candidate, by leaning: the counts and the endorsers (one per line).
/// </summary>
public class CandidateProfileEndorsementModel
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public int EndorseConsCount { get; set; }

    public string? EndorseCons { get; set; }

    public int EndorseLibCount { get; set; }

    public string? EndorseLib { get; set; }

    public int EndorseOtherCount { get; set; }

    public string? EndorseOther { get; set; }

    /// <summary>
    /// Endorsements from other candidates.
    /// </summary>
    public int EndorseFrCanCount { get; set; }

    public string? EndorseFrCan { get; set; }

    public bool ShowEndorDisclaimer { get; set; }

    public bool HaveEndorsements => EndorseConsCount > 0 || EndorseLibCount > 0 || EndorseOtherCount > 0 || EndorseFrCanCount > 0;
}

/// <summary>
/// A candidate's answers to the survey.
/// </summary>
public class CandidateProfileQuestionnaireModel
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    /// <summary>
    /// The election's publish type (an ElecPublishType value).
    /// </summary>
    public int? ElectionPublishType { get; set; }

    public bool? RaceIsReadyToPublish { get; set; }

    public bool ShowSurveyDisclaimer { get; set; }

    public List<CandidateQuestionModel> CandidateQuestions { get; set; } = new();
}

/// <summary>
/// Researched notes on a candidate for one profile section.
/// </summary>
public class CandidateProfileNotesModel
{
    public int CanK { get; set; }

    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public List<CandidateNoteModel> Notes { get; set; } = new();

    public bool HaveNotes => Notes?.Count > 0;
}
