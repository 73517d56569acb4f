namespace jaldeRia.Client.Components._Shared;

/// <summary>
/// Office levels that the voter guide summary treats on their own: the presidential level comes
/// first and ballot measures get their own section. The values are the office level keys
/// (OfficeLevelK) those levels carry in the data.
/// </summary>
public static class VoterGuideOfficeLevelSummary
{
    public enum OfficeLevel
    {
        Pres = 5,
        BallotMeasure = 60,
    }
}
