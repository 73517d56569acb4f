// Stand-in for the maker's data library (IVG.Data.Services): the lookup lists that the whole site
// reads (office levels, site-wide settings, states, question categories).

using IVG.Data.Models.VG;

namespace IVG.Data.Services;

public interface ILookupService
{
    /// <summary>The site-wide settings row.</summary>
    LookupSingleton Singleton { get; }

    /// <summary>The political office levels by their key.</summary>
    IReadOnlyDictionary<int, PoliticalOfficeLevelModel> DictPoliticalOfficeLevels { get; }

    /// <summary>The political office levels in their display order.</summary>
    IEnumerable<PoliticalOfficeLevelModel> PoliticalOfficeLevels { get; }
}

/// <summary>The site-wide settings (the one row of the settings table).</summary>
public class LookupSingleton
{
    /// <summary>A notice shown to every visitor; empty for none.</summary>
    public string AllUserAlert { get; set; } = "";

    /// <summary>How many days after election day a guide keeps showing that election's
    /// results.</summary>
    public int DaysToShowResults { get; set; }

    /// <summary>The address voter-facing email is sent from.</summary>
    public string EmailSupportVoter { get; set; } = "";
}

/// <summary>Lookups that need no service instance.</summary>
public static class LookupStatic
{
    /// <summary>The name of a questionnaire question category.</summary>
    public static QuestionCategoryModel GetCategory(int categoryK)
    {
        throw new NotImplementedException("in-memory store pending");
    }

    /// <summary>The state with the given two-letter key.</summary>
    public static USStateModel GetUsStateFromStateK(string stateK)
    {
        throw new NotImplementedException("in-memory store pending");
    }

    /// <summary>The state with the given name.</summary>
    public static USStateModel GetUsStateFromStateName(string stateName)
    {
        throw new NotImplementedException("in-memory store pending");
    }
}
