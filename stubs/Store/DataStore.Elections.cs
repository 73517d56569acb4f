// Stand-in for the maker's database: the election tables of the in-memory store (elections as
// created and as published, offices, races, candidates with their research, ballot measures, the
// lookups they point to, and the states, zips, streets and voting districts that addresses are
// matched against). Each collection is a top-level key of the seed file.

using IVG.Data.Models.VG;
using IVG.Data.Services;

namespace jaldeRia.Stubs;

public partial class DataStore
{
    // Lookups

    /// <summary>The states (and "--" for elections of no state).</summary>
    public List<USStateModel> States { get; set; } = new();

    /// <summary>What the voter guide covers in each state.</summary>
    public List<StateElectionDataRow> StateElectionData { get; set; } = new();

    /// <summary>The political office levels; 60 is the level of ballot measures.</summary>
    public List<PoliticalOfficeLevelModel> OfficeLevels { get; set; } = new();

    public List<PoliticalPartyModel> Parties { get; set; } = new();

    public List<WinnerStatusModel> WinnerStatuses { get; set; } = new();

    public List<CandidateGradeModel> CandidateGrades { get; set; } = new();

    public List<QuestionCategoryRow> QuestionCategories { get; set; } = new();

    /// <summary>The kinds of a candidate's links.</summary>
    public List<UrlTypeRow> UrlTypes { get; set; } = new();

    /// <summary>The one row of site-wide settings.</summary>
    public LookupSingleton Settings { get; set; } = new();

    /// <summary>Organisations and persons that endorse candidates and ballot measures.</summary>
    public List<EndorserRow> Endorsers { get; set; } = new();

    /// <summary>Organisations that rate candidates (scorecards).</summary>
    public List<RatingOrgRow> RatingOrgs { get; set; } = new();

    // Places

    public List<ZipRow> Zips { get; set; } = new();

    /// <summary>The streets of each zip with their house-number ranges.</summary>
    public List<StreetRow> Streets { get; set; } = new();

    /// <summary>The voting districts of each state: a row without a zip covers the whole state.</summary>
    public List<VotingDistrictRow> VotingDistricts { get; set; } = new();

    /// <summary>Where public IP address blocks are located (the IP geocoding stand-in).</summary>
    public List<IpLocationRow> IpLocations { get; set; } = new();

    // Elections as created (working data)

    public List<CreatedElectionRow> CreatedElections { get; set; } = new();

    public List<OfficeRow> Offices { get; set; } = new();

    public List<CreatedRaceRow> CreatedRaces { get; set; } = new();

    public List<PersonRow> Persons { get; set; } = new();

    // Elections as published

    public List<PublishedElectionRow> PublishedElections { get; set; } = new();

    public List<PublishedRaceRow> PublishedRaces { get; set; } = new();

    public List<PublishedCandidateRow> PublishedCandidates { get; set; } = new();

    public List<BallotMeasureRow> BallotMeasures { get; set; } = new();
}

/// <summary>Texts in other cultures: culture, then field name, then text.</summary>
public class TranslationsTable : Dictionary<string, Dictionary<string, string>>
{
}

public class StateElectionDataRow
{
    public string StateK { get; set; } = "";
    public bool DoCoverFederalRaces { get; set; }
    public bool DoCoverStatewideRaces { get; set; }
    public bool DoCoverStateLegislatureRaces { get; set; }
    public string? CoverageBlurb { get; set; }
    public TranslationsTable Translations { get; set; } = new();
}

public class QuestionCategoryRow
{
    public int CategoryK { get; set; }
    public string Value { get; set; } = "";
    public TranslationsTable Translations { get; set; } = new();
}

public class UrlTypeRow
{
    public int UrlTypeK { get; set; }
    public string UrlTypeName { get; set; } = "";
    public string? LogoUrl { get; set; }
    public int SortOrder { get; set; }
}

public class EndorserRow
{
    public int EndorserK { get; set; }
    public string Name { get; set; } = "";
    public string? Description { get; set; }
    public string? Url { get; set; }

    /// <summary>"Conservative", "Liberal", "Other", or "Candidate" for a fellow candidate.</summary>
    public string Leaning { get; set; } = "";
}

public class RatingOrgRow
{
    public int VRatingOrgK { get; set; }
    public string Name { get; set; } = "";
    public string? Url { get; set; }
    public string? Description { get; set; }

    /// <summary>"Conservative" or "Liberal".</summary>
    public string Leaning { get; set; } = "";
}

public class ZipRow
{
    public string Zip { get; set; } = "";
    public string StateK { get; set; } = "";
    public string City { get; set; } = "";
    public string County { get; set; } = "";
    public double Lat { get; set; }
    public double Long { get; set; }
}

public class StreetRow
{
    public string Zip { get; set; } = "";

    /// <summary>The street's name as the post office writes it, for example "STATE ST".</summary>
    public string Street { get; set; } = "";

    /// <summary>The lowest and highest house numbers on the street.</summary>
    public int Low { get; set; }
    public int High { get; set; }
}

public class VotingDistrictRow
{
    public string StateK { get; set; } = "";

    /// <summary>The zip the district covers; null for a district of the whole state.</summary>
    public string? Zip { get; set; }

    public int OfficeTypeK { get; set; }
    public string VotingDistrict { get; set; } = "";

    /// <summary>The days the district is in force (redistricting); open ends when null.</summary>
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
}

public class IpLocationRow
{
    /// <summary>The start of the addresses of the block, for example "198.51.100.".</summary>
    public string Prefix { get; set; } = "";

    /// <summary>The zip the block is located in.</summary>
    public string Zip { get; set; } = "";
}

public class CreatedElectionRow
{
    public int ElecK { get; set; }
    public string StateK { get; set; } = "";
    public string Text { get; set; } = "";
    public string ShortName { get; set; } = "";
    public DateTime ElecDay { get; set; }
    public DateTime EstimPublicOn { get; set; }
    public int? ElecPublishTypeK { get; set; }
    public bool IsSpecial { get; set; }
}

public class OfficeRow
{
    public int OfficeK { get; set; }
    public int ElecK { get; set; }
    public int OfficeLevelK { get; set; }
    public string Text { get; set; } = "";
}

public class CreatedRaceRow
{
    public int RaceK { get; set; }
    public int ElecK { get; set; }
    public int OfficeK { get; set; }
    public int OfficeLevelK { get; set; }
    public string Text { get; set; } = "";
}

public class PersonRow
{
    public int PersK { get; set; }
    public int? RaceK { get; set; }
    public int? RaceSecK { get; set; }
    public string First { get; set; } = "";
    public string Last { get; set; } = "";
}

public class PublishedElectionRow
{
    public int ElecK { get; set; }
    public string StateK { get; set; } = "";
    public string Text { get; set; } = "";
    public string ShortName { get; set; } = "";
    public DateTime ElecDay { get; set; }

    /// <summary>The last day the guide is listed among recent elections.</summary>
    public DateTime? DisplayUntilDate { get; set; }

    public DateTime? PubDate { get; set; }
    public int? ElecPublishTypeK { get; set; }
    public bool IsPrimary { get; set; }
    public bool IsSpecial { get; set; }
    public bool? IsWithinParty { get; set; }
    public bool ShowPres { get; set; }
    public string? ElecAlert { get; set; }
    public string? ElecNote { get; set; }
    public string? ElecPresidentialNote { get; set; }
    public TranslationsTable Translations { get; set; } = new();
}

public class PublishedRaceRow
{
    public int RaceK { get; set; }
    public int ElecK { get; set; }
    public string Text { get; set; } = "";
    public int OfficeLevelK { get; set; }
    public int OfficeTypeK { get; set; }
    public int OfficeSeqK { get; set; }
    public string? District { get; set; }
    public string? DistrictSuffix { get; set; }
    public string? Place { get; set; }
    public string VotingDistrict { get; set; } = "";
    public string? PrimaryPartyK { get; set; }
    public bool IsReadyToPublish { get; set; }
    public bool DisplayJudicialRating { get; set; }
    public bool ShowRunningMates { get; set; }
    public string? OfficeLevelAlert { get; set; }
    public string? RaceAlert { get; set; }
    public TranslationsTable Translations { get; set; } = new();
}

public class PublishedCandidateRow
{
    public int CanK { get; set; }
    public int RaceK { get; set; }
    public int ElecK { get; set; }
    public string First { get; set; } = "";
    public string Last { get; set; } = "";
    public int SortOrder { get; set; }
    public string PartyK { get; set; } = "";

    /// <summary>The candidate's grade; 0 when not rated.</summary>
    public int GradeK { get; set; }

    public string WinnerStatusCode { get; set; } = "";

    /// <summary>The running mate (a candidate of the same race) shown with this candidate.</summary>
    public int? RunningMateCanK { get; set; }

    public string? PublicPhone { get; set; }
    public string? OfficePhone { get; set; }
    public string? PublicEmail { get; set; }
    public string? OfficeEmail { get; set; }
    public List<CandidateLinkRow> Links { get; set; } = new();

    // The research (the published candidate data)
    public BackgroundRow Background { get; set; } = new();
    public List<ScorecardRow> Scorecards { get; set; } = new();
    public List<int> EndorserKs { get; set; } = new();
    public bool ShowEndorDisclaimer { get; set; }
    public List<ContributionRow> Contributions { get; set; } = new();
    public bool ShowSurveyDisclaimer { get; set; }
    public List<SurveyAnswerRow> SurveyAnswers { get; set; } = new();
    public List<CandidateNoteRow> Notes { get; set; } = new();

    public string FullName => $"{First} {Last}".Trim();
}

public class CandidateLinkRow
{
    public int UrlTypeK { get; set; }
    public string Text { get; set; } = "";
}

public class BackgroundRow
{
    public string? BgEduc { get; set; }
    public string? BgVocation { get; set; }
    public string? BgAffilOrgs { get; set; }
    public string? BgPolHeld { get; set; }
    public string? BgPolSought { get; set; }
}

public class ScorecardRow
{
    public int VRatingOrgK { get; set; }
    public string Score { get; set; } = "";
    public string Year { get; set; } = "";
}

public class ContributionRow
{
    /// <summary>The donor (a gift received) or the recipient (a gift made).</summary>
    public string Name { get; set; } = "";

    /// <summary>True for a gift the candidate received, false for one the candidate made.</summary>
    public bool Received { get; set; }

    /// <summary>True when the donor or recipient is conservative, false when liberal.</summary>
    public bool Conservative { get; set; }
}

public class SurveyAnswerRow
{
    public int OriginalCategoryK { get; set; }
    public string Question { get; set; } = "";
    public string Answer { get; set; } = "";
    public string? Annotations { get; set; }
    public TranslationsTable Translations { get; set; } = new();
    public List<CandidateNoteRow> Notes { get; set; } = new();
}

public class CandidateNoteRow
{
    /// <summary>The profile section the note is filed under (9 other information, 13 financial
    /// documents); not used for the notes of an answer.</summary>
    public int NoteSectionK { get; set; }

    public int SortOrder { get; set; }
    public string Note { get; set; } = "";
    public string? NoteCaption { get; set; }
    public bool ShowDisclaimer { get; set; }
    public string? SourceUrl { get; set; }
    public string? SourceLinkText { get; set; }
    public string? Image { get; set; }
    public DateTime? ImageDate { get; set; }
    public string? ImageURL { get; set; }
    public TranslationsTable Translations { get; set; } = new();
}

public class BallotMeasureRow
{
    public int BallotMeasureK { get; set; }
    public int ElecK { get; set; }
    public string Text { get; set; } = "";
    public int OfficeLevelK { get; set; }
    public int OfficeTypeK { get; set; }
    public int OfficeSeqK { get; set; }
    public string VotingDistrict { get; set; } = "";
    public int? GradeK { get; set; }
    public string? Alert { get; set; }
    public string? BallotLanguage { get; set; }
    public string? WhatItMeans { get; set; }
    public string? WhatItMeansAccept { get; set; }
    public string? WhatItMeansReject { get; set; }
    public string? TermForAccept { get; set; }
    public string? TermForReject { get; set; }
    public TranslationsTable Translations { get; set; } = new();
    public List<BallotMeasureEndorsementRow> Endorsements { get; set; } = new();
    public List<BallotMeasureNoteRow> Notes { get; set; } = new();
}

public class BallotMeasureEndorsementRow
{
    public int EndorserK { get; set; }

    /// <summary>True for an endorsement of accepting the measure, false for rejecting it.</summary>
    public bool IsFor { get; set; }
}

public class BallotMeasureNoteRow
{
    /// <summary>The section: 1 analysis, 2 argument, 3 financial information, 4 other
    /// information.</summary>
    public int BallotMeasureInfoTypeK { get; set; }

    /// <summary>10 against, 20 for, 30 neutral.</summary>
    public int BallotMeasureNoteTypeK { get; set; }

    public int SortOrder { get; set; }
    public string Note { get; set; } = "";
    public bool? ShowDisclaimer { get; set; }
    public string? SourceUrl { get; set; }
    public string? SourceLinkText { get; set; }
    public string? Image { get; set; }
    public DateTime? ImageDate { get; set; }
    public string? ImageURL { get; set; }
    public TranslationsTable Translations { get; set; } = new();
}
