// Stand-in for the maker's data library (IVG.Data): working (VG) election models and the lookups they use: offices, office levels, races, persons, states, parties, grades.

using IVG.Data.Models.Base;

namespace IVG.Data.Models.VG;

/// <summary>
/// A level of office (for example 5 for the U.S. President, 60 for ballot measures), in the
/// order the voter guide shows them.
/// </summary>
public class PoliticalOfficeLevelModel : LookupModel
{
    public int OfficeLevelK { get; set; }
}

/// <summary>
/// An office up for election.
/// </summary>
public class PoliticalOfficeModel
{
    public int OfficeK { get; set; }

    public int ElecK { get; set; }

    public int OfficeLevelK { get; set; }

    public string Text { get; set; } = string.Empty;
}

/// <summary>
/// A race as it is being prepared (not yet published).
/// </summary>
public class RaceModel
{
    public int RaceK { get; set; }

    public int ElecK { get; set; }

    public int OfficeLevelK { get; set; }

    public string Text { get; set; } = string.Empty;
}

/// <summary>
/// A person running in a race that is being prepared.
/// </summary>
public class PersonModel
{
    public int PersK { get; set; }

    public string First { get; set; } = string.Empty;

    public string Last { get; set; } = string.Empty;

    public string FullName => $"{First} {Last}".Trim();
}

/// <summary>
/// A state (or "--" for elections of no state) with its election offices' links.
/// </summary>
public class USStateModel
{
    /// <summary>
    /// The state's key, for example "TX".
    /// </summary>
    public string StateK { get; set; } = string.Empty;

    /// <summary>
    /// The state's name, for example "Texas".
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// The state's postal abbreviation, for example "TX".
    /// </summary>
    public string Abbrev { get; set; } = string.Empty;

    /// <summary>
    /// Where to find the state's election information.
    /// </summary>
    public string? ElecInfoText { get; set; }

    public string? ElecVoterRegUrl { get; set; }

    /// <summary>
    /// Where voters find which districts they vote in.
    /// </summary>
    public string? ElecDistrictInfoUrl { get; set; }

    public string? ElecAbsenteeBallotUrl { get; set; }

    public string? ElecPollingPlaceUrl { get; set; }
}

/// <summary>
/// Which races of a state the voter guides cover.
/// </summary>
public class USStateElectionDataLiteModel : LocalizedModel
{
    public string StateK { get; set; } = string.Empty;

    public bool DoCoverFederalRaces { get; set; }

    public bool DoCoverStatewideRaces { get; set; }

    public bool DoCoverStateLegislatureRaces { get; set; }

    /// <summary>
    /// The English (en-US) text about the state's coverage.
    /// </summary>
    public string? CoverageBlurb { get; set; }

    /// <summary>
    /// The text about the state's coverage in the given culture, or the English text when that
    /// culture has none; null when the state has no such text (the map then words the coverage
    /// itself).
    /// </summary>
    public string? StateCoverageBlurb(string? cultureInfoK) => Localize(cultureInfoK, nameof(StateCoverageBlurb), CoverageBlurb);
}

/// <summary>
/// A political party.
/// </summary>
public class PoliticalPartyModel
{
    /// <summary>
    /// The party's key, for example "REP".
    /// </summary>
    public string PartyK { get; set; } = string.Empty;

    public string Text { get; set; } = string.Empty;
}

/// <summary>
/// A candidate's standing once the election is over (for example "Winner" or "Runoff"); an empty
/// code means none.
/// </summary>
public class WinnerStatusModel : LookupModel
{
    public string WinnerStatusCode { get; set; } = string.Empty;

    /// <summary>
    /// The background colour of the status chip, for example "#2e7d32".
    /// </summary>
    public string Color { get; set; } = string.Empty;
}

/// <summary>
/// A category of survey questions.
/// </summary>
public class QuestionCategoryModel : LookupModel
{
}

/// <summary>
/// A grade given to a candidate. Its wording is kept in <see cref="LocalizedModel.Translations"/>
/// under "Description", "Meaning", "JudicialDescription" and "JudicialMeaning" (the judicial
/// wording is shown for judges).
/// </summary>
public class CandidateGradeModel : LocalizedModel
{
    public int GradeK { get; set; }

    /// <summary>
    /// The grade's name.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    public int? Score { get; set; }

    public int SortOrder { get; set; }

    public string Description(string? cultureInfoK) => Localize(cultureInfoK, nameof(Description));

    public string Meaning(string? cultureInfoK) => Localize(cultureInfoK, nameof(Meaning));

    public string JudicialDescription(string? cultureInfoK) => Localize(cultureInfoK, nameof(JudicialDescription));

    public string JudicialMeaning(string? cultureInfoK) => Localize(cultureInfoK, nameof(JudicialMeaning));
}
