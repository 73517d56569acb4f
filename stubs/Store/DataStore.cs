// Stand-in for the maker's database: one in-memory store that the stand-in repositories, stored
// procedures and lookups read and write. It is loaded at start from the seed file that
// appsettings.json names (Stubs:SeedFile); what a job writes is kept in memory until the server
// stops.

using Newtonsoft.Json;

namespace jaldeRia.Stubs;

/// <summary>
/// Each collection is one table of the seed file: a top-level key of the same name holding the
/// rows. The collections are declared in the partial files beside this one, one per area.
/// </summary>
public partial class DataStore
{
    private static readonly JsonSerializerSettings SeedSettings = new()
    {
        MissingMemberHandling = MissingMemberHandling.Error,
        ObjectCreationHandling = ObjectCreationHandling.Replace,
    };

    /// <summary>
    /// The store the server loaded last; the static lookups and stored procedures read it.
    /// </summary>
    public static DataStore Current { get; private set; } = new();

    /// <summary>
    /// Taken around every write and every read that must see a consistent set of rows.
    /// </summary>
    [JsonIgnore]
    public object Sync { get; } = new();

    public static DataStore Load(string seedFile)
    {
        var store = JsonConvert.DeserializeObject<DataStore>(File.ReadAllText(seedFile), SeedSettings)
                    ?? throw new InvalidDataException($"The seed file {seedFile} holds no data.");
        Current = store;
        return store;
    }

    /// <summary>
    /// The next free integer key of a table: one above the highest in use.
    /// </summary>
    public static int NextKey<T>(IEnumerable<T> rows, Func<T, int> key)
    {
        var max = 0;
        foreach (var row in rows)
        {
            max = Math.Max(max, key(row));
        }
        return max + 1;
    }
}
