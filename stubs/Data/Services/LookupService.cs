// Stand-in for the maker's data library (IVG.Data.Services): the lookup lists that the whole site
// reads (office levels, site-wide settings, states, question categories, candidate grades), from
// the in-memory store.

using IVG.Data.Models.VG;
using jaldeRia.Stubs;

namespace IVG.Data.Services;

public interface ILookupService
{
    /// <summary>The site-wide settings row.</summary>
    LookupSingleton Singleton { get; }

    /// <summary>The political office levels by their key.</summary>
    IReadOnlyDictionary<int, PoliticalOfficeLevelModel> DictPoliticalOfficeLevels { get; }

    /// <summary>The political office levels in their display order.</summary>
    IEnumerable<PoliticalOfficeLevelModel> PoliticalOfficeLevels { get; }

    /// <summary>The grades given to candidates in their display order, each named in the given
    /// culture (its English name when the culture has none).</summary>
    IEnumerable<CandidateGradeModel> GetCandidateGrades(string? cultureInfoK);
}

public class LookupService : ILookupService
{
    private readonly DataStore _store;

    public LookupService(DataStore store)
    {
        _store = store;
    }

    public LookupSingleton Singleton => _store.Settings;

    public IReadOnlyDictionary<int, PoliticalOfficeLevelModel> DictPoliticalOfficeLevels
    {
        get
        {
            lock (_store.Sync)
            {
                return _store.OfficeLevels.ToDictionary(x => x.OfficeLevelK);
            }
        }
    }

    public IEnumerable<PoliticalOfficeLevelModel> PoliticalOfficeLevels
    {
        get
        {
            lock (_store.Sync)
            {
                return _store.OfficeLevels.OrderBy(x => x.OfficeLevelK).ToList();
            }
        }
    }

    public IEnumerable<CandidateGradeModel> GetCandidateGrades(string? cultureInfoK)
    {
        lock (_store.Sync)
        {
            return _store.CandidateGrades.OrderBy(x => x.SortOrder).ThenBy(x => x.GradeK)
                .Select(x => ElectionTables.CopyGrade(x,
                    ElectionTables.Translated(x.Translations, cultureInfoK, nameof(CandidateGradeModel.Text)) ?? x.Text))
                .ToList();
        }
    }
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
    /// <summary>The name of a questionnaire question category; null for an unknown key.</summary>
    public static QuestionCategoryModel GetCategory(int categoryK)
    {
        var store = DataStore.Current;
        lock (store.Sync)
        {
            var row = store.QuestionCategories.FirstOrDefault(x => x.CategoryK == categoryK);
            return row == null
                ? null!
                : new QuestionCategoryModel { Value = row.Value, Translations = ElectionTables.Copy(row.Translations) };
        }
    }

    /// <summary>The state with the given two-letter key (any case); null for an unknown key.</summary>
    public static USStateModel GetUsStateFromStateK(string stateK)
    {
        var store = DataStore.Current;
        lock (store.Sync)
        {
            return ElectionTables.State(store, stateK)!;
        }
    }

    /// <summary>The state with the given name (any case); null for an unknown name.</summary>
    public static USStateModel GetUsStateFromStateName(string stateName)
    {
        var store = DataStore.Current;
        lock (store.Sync)
        {
            var row = store.States.FirstOrDefault(x => string.Equals(x.Text, (stateName ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            return row != null ? ElectionTables.CopyState(row) : ElectionTables.State(store, IVG.Libs.AddressUtil.StateAbbrevFromName(stateName))!;
        }
    }
}
