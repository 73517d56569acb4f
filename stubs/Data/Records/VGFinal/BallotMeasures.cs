// Stand-in for the maker's data library (IVG.Data): published (VgFinal) ballot measure records.

using IVG.Data.Libs.DbEnums;
using IVG.Data.Records.Base;

namespace IVG.Data.Records.VGFinal;

/// <summary>
/// A published ballot measure with its endorsers and notes.
/// </summary>
public class VgFinalBallotMeasureRecord : LocalizedRecord
{
    public int BallotMeasureK { get; set; }

    public int ElecK { get; set; }

    /// <summary>
    /// The measure's title.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public int OfficeLevelK { get; set; }

    public int OfficeTypeK { get; set; }

    public int OfficeSeqK { get; set; }

    /// <summary>
    /// The district the measure is voted in, matched against the voter's districts.
    /// </summary>
    public string VotingDistrict { get; set; } = string.Empty;

    /// <summary>
    /// 1 when accepting the measure is the conservative position; any other value (or none) when
    /// rejecting it is.
    /// </summary>
    public int? GradeK { get; set; }

    public string? Alert { get; set; }

    public string? BallotLanguage { get; set; }

    public string? WhatItMeans { get; set; }

    public string? WhatItMeansAccept { get; set; }

    public string? WhatItMeansReject { get; set; }

    /// <summary>
    /// The word on the ballot for accepting, for example "Yes" or "For".
    /// </summary>
    public string? TermForAccept { get; set; }

    /// <summary>
    /// The word on the ballot for rejecting, for example "No" or "Against".
    /// </summary>
    public string? TermForReject { get; set; }

    public bool HaveArguments { get; set; }

    public bool HaveEndorsements { get; set; }

    public bool HaveFinancialData { get; set; }

    public bool HaveOtherInformation { get; set; }

    public List<VgFinalBallotMeasureEndorserRecord> Endorsers { get; set; } = new();

    public List<VgFinalBallotMeasureNoteRecord> Notes { get; set; } = new();

    /// <summary>
    /// The measure's election, when it was loaded with it.
    /// </summary>
    public VgFinalElectionRecord? Election { get; set; }

    /// <summary>
    /// The election (the navigation it is loaded through).
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public VgFinalElectionRecord? ElecKNavigation => Election;

    /// <summary>
    /// The kind of office (district) the measure is voted in.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public OfficeType OfficeTypeKNavigation => (OfficeType)OfficeTypeK;

    /// <summary>
    /// The measure's texts in the other cultures.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public Dictionary<string, Dictionary<string, string>> BallotMeasureLs => Translations;

    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public List<VgFinalBallotMeasureEndorserRecord> BallotMeasureEndorserFs => Endorsers;

    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public List<VgFinalBallotMeasureNoteRecord> BallotMeasureNoteFs => Notes;

    /// <summary>
    /// The notes' texts in the other cultures, note by note.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
    public IEnumerable<Dictionary<string, Dictionary<string, string>>> BallotMeasureNoteLs => (Notes ?? new()).Select(x => x.Translations);

    public int? GetGrade() => GradeK;

    public string? AlertText(string? cultureInfoK) => Localize(cultureInfoK, nameof(Alert), Alert);

    public string? BallotLanguageText(string? cultureInfoK) => Localize(cultureInfoK, nameof(BallotLanguage), BallotLanguage);

    public string? WhatItMeansText(string? cultureInfoK) => Localize(cultureInfoK, nameof(WhatItMeans), WhatItMeans);

    public string? WhatItMeansAcceptText(string? cultureInfoK) => Localize(cultureInfoK, nameof(WhatItMeansAccept), WhatItMeansAccept);

    public string? WhatItMeansRejectText(string? cultureInfoK) => Localize(cultureInfoK, nameof(WhatItMeansReject), WhatItMeansReject);

    public string? TermForAcceptText(string? cultureInfoK) => Localize(cultureInfoK, nameof(TermForAccept), TermForAccept);

    public string? TermForRejectText(string? cultureInfoK) => Localize(cultureInfoK, nameof(TermForReject), TermForReject);
}

/// <summary>
/// An organization or person endorsing or opposing a ballot measure.
/// </summary>
public class VgFinalBallotMeasureEndorserRecord
{
    public string EndorserName { get; set; } = string.Empty;

    public string? Description { get; set; }

    public string? Url { get; set; }

    /// <summary>
    /// True for an endorser of accepting the measure, false for one of rejecting it.
    /// </summary>
    public bool IsFor { get; set; }

    /// <summary>
    /// How the endorser leans, as shown next to its name, for example "Conservative".
    /// </summary>
    public string VRatingWeightText { get; set; } = string.Empty;
}

/// <summary>
/// A researched note on a ballot measure: an argument, an analysis, financial or other
/// information, for accepting (note type 20), rejecting (10) or neutral (30).
/// </summary>
public class VgFinalBallotMeasureNoteRecord : LocalizedRecord
{
    public int BallotMeasureInfoTypeK { get; set; }

    public int BallotMeasureNoteTypeK { get; set; }

    public int SortOrder { get; set; }

    public string Note { get; set; } = string.Empty;

    public bool? ShowDisclaimer { get; set; }

    public string? SourceUrl { get; set; }

    public string? SourceLinkText { get; set; }

    /// <summary>
    /// The captured image of the source, if any.
    /// </summary>
    public string? Image { get; set; }

    public DateTime? ImageDate { get; set; }

    public string? ImageURL { get; set; }

    public string NoteText(string? cultureInfoK) => Localize(cultureInfoK, nameof(Note), Note) ?? string.Empty;
}
