// Stand-in for the maker's data library (IVG.Data.Db.VgFinal): the entities (table rows) of the
// published voter-guide data, which the repositories filter with expressions over them.

namespace IVG.Data.Db.VgFinal;

/// <summary>A published election.</summary>
public class ElecF
{
    public int ElecK { get; set; }
    public string StateK { get; set; } = "";
    public string Text { get; set; } = "";
    public DateTime ElecDay { get; set; }
    public DateTime? DisplayUntilDate { get; set; }

    public ICollection<RaceF> RaceFs { get; set; } = new List<RaceF>();
    public ICollection<BallotMeasureF> BallotMeasureFs { get; set; } = new List<BallotMeasureF>();
}

/// <summary>A published race.</summary>
public class RaceF
{
    public int RaceK { get; set; }
    public int ElecK { get; set; }
    public byte OfficeLevelK { get; set; }

    public ElecF ElecKNavigation { get; set; } = null!;
}

/// <summary>A published candidate.</summary>
public class CanF
{
    public int CanK { get; set; }
    public int RaceK { get; set; }
    public int ElecK { get; set; }
    public string FullName { get; set; } = "";
    public string Last { get; set; } = "";
    public int? GradeK { get; set; }

    public RaceF RaceF { get; set; } = null!;
    public CanDataF CanDataF { get; set; } = null!;
}

/// <summary>The published research data of a candidate (profile sections).</summary>
public class CanDataF
{
    public int CanK { get; set; }
    public int RaceK { get; set; }
    public int ElecK { get; set; }
    public string? SurvAns { get; set; }
}

/// <summary>A published ballot measure.</summary>
public class BallotMeasureF
{
    public int BallotMeasureK { get; set; }
    public int ElecK { get; set; }
    public string Text { get; set; } = "";
    public byte OfficeLevelK { get; set; }

    public ElecF ElecKNavigation { get; set; } = null!;
    public ICollection<BallotMeasureL> BallotMeasureLs { get; set; } = new List<BallotMeasureL>();
}

/// <summary>The text of a published ballot measure in one culture.</summary>
public class BallotMeasureL
{
    public int BallotMeasureK { get; set; }
    public string CultureInfoK { get; set; } = "";
    public string? BallotLanguage { get; set; }
    public string? WhatItMeansAccept { get; set; }
    public string? WhatItMeansReject { get; set; }
}

/// <summary>A candidate of a published race as the race-candidate view lists it.</summary>
public class RaceCandidateV
{
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    public int CanK { get; set; }
    public string? PrimaryPartyK { get; set; }
}
