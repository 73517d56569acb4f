// Stand-in for the maker's service library (IVG.Libs.Services): address normalization and address
// suggestions, computed from the address text against the store's states, zips and streets (in
// place of the outside address service).

using System.Globalization;
using System.Text.RegularExpressions;
using IVG.Data.Models.VgCache;
using jaldeRia.Stubs;

namespace IVG.Libs.Services;

public class AddressService : IAddressService
{
    /// <summary>The most suggestions one lookup gives.</summary>
    public const int MaxSuggestions = 5;

    private readonly DataStore _store;

    public AddressService(DataStore store)
    {
        _store = store;
    }

    public NormalizedAddressModel? GetNormalizedAddress(string? address)
    {
        lock (_store.Sync)
        {
            return AddressMatcher.Normalize(_store, address);
        }
    }

    /// <summary>
    /// Whole addresses that begin as the given text does (house number, street, then city, state
    /// or zip), nearest first to the given "latitude,longitude" when one is given.
    /// </summary>
    public List<string> GetSuggestedAddresses(string? partialAddress, string? latLong)
    {
        lock (_store.Sync)
        {
            return AddressMatcher.Suggest(_store, partialAddress, latLong, MaxSuggestions);
        }
    }
}

/// <summary>Reads an address written on one line against the store's places.</summary>
internal static class AddressMatcher
{
    private static readonly Dictionary<string, string> Abbreviations = new(StringComparer.OrdinalIgnoreCase)
    {
        ["STREET"] = "ST", ["AVENUE"] = "AVE", ["ROAD"] = "RD", ["DRIVE"] = "DR", ["BOULEVARD"] = "BLVD",
        ["LANE"] = "LN", ["COURT"] = "CT", ["PLACE"] = "PL", ["PARKWAY"] = "PKWY", ["HIGHWAY"] = "HWY",
        ["CIRCLE"] = "CIR", ["TERRACE"] = "TER", ["NORTH"] = "N", ["SOUTH"] = "S", ["EAST"] = "E", ["WEST"] = "W",
    };

    private static readonly Regex ZipPattern = new(@"^\d{5}(-\d{4})?$", RegexOptions.Compiled);

    /// <summary>The address split into words, upper-cased, with the usual abbreviations.</summary>
    private static List<string> Words(string? text, bool abbreviateLast = true)
    {
        var words = Regex.Split((text ?? "").ToUpperInvariant(), @"[\s,.;#]+").Where(x => x.Length > 0).ToList();
        for (var i = 0; i < words.Count; i++)
        {
            if ((abbreviateLast || i < words.Count - 1) && Abbreviations.TryGetValue(words[i], out var abbrev))
            {
                words[i] = abbrev;
            }
        }
        return words;
    }

    private sealed class Parsed
    {
        public int? Number;
        public List<string> Rest = new();
        public string? StateK;
        public string? Zip;
    }

    /// <summary>Takes the house number from the front and the zip and state from the end.</summary>
    private static Parsed Parse(DataStore store, string? text)
    {
        var words = Words(text);
        var parsed = new Parsed();
        if (words.Count > 0 && ZipPattern.IsMatch(words[^1]))
        {
            parsed.Zip = words[^1].Substring(0, 5);
            words.RemoveAt(words.Count - 1);
        }

        // The state: its key, or its name of one or two words.
        for (var count = Math.Min(2, words.Count); count >= 1 && parsed.StateK == null; count--)
        {
            var candidate = string.Join(" ", words.Skip(words.Count - count));
            var stateK = IVG.Libs.AddressUtil.StateAbbrevFromName(candidate);
            if (stateK.Length == 2 && store.States.Any(s => string.Equals(s.StateK, stateK, StringComparison.OrdinalIgnoreCase)))
            {
                parsed.StateK = stateK.ToUpperInvariant();
                words.RemoveRange(words.Count - count, count);
            }
        }

        if (words.Count > 0 && int.TryParse(words[0], NumberStyles.None, CultureInfo.InvariantCulture, out var number))
        {
            parsed.Number = number;
            words.RemoveAt(0);
        }

        parsed.Rest = words;
        return parsed;
    }

    private static bool StartsWithWords(IReadOnlyList<string> words, IReadOnlyList<string> prefix)
    {
        return prefix.Count > 0 && prefix.Count <= words.Count && !prefix.Where((w, i) => words[i] != w).Any();
    }

    internal static NormalizedAddressModel? Normalize(DataStore store, string? address)
    {
        var parsed = Parse(store, address);

        // The zips the address may lie in: its own zip, else the zips of its state.
        var zips = store.Zips
            .Where(z => parsed.Zip != null
                ? z.Zip == parsed.Zip
                : parsed.StateK != null && string.Equals(z.StateK, parsed.StateK, StringComparison.OrdinalIgnoreCase))
            .Where(z => parsed.StateK == null || string.Equals(z.StateK, parsed.StateK, StringComparison.OrdinalIgnoreCase))
            .ToList();
        if (zips.Count == 0)
        {
            return null;
        }

        // The street is a run of words from the front that names a street of one of those zips;
        // what follows it, if anything, must be that zip's city.
        var street = store.Streets
            .Where(s => zips.Any(z => z.Zip == s.Zip))
            .Select(s => (row: s, name: Words(s.Street), city: Words(zips.First(z => z.Zip == s.Zip).City)))
            .Where(x => StartsWithWords(parsed.Rest, x.name))
            .Where(x => parsed.Rest.Count == x.name.Count || parsed.Rest.Skip(x.name.Count).SequenceEqual(x.city))
            .OrderByDescending(x => x.name.Count)
            .Select(x => x.row)
            .FirstOrDefault();
        // Without a known street the city is told by the last words, unless the zip was given.
        var zip = street != null
            ? zips.First(z => z.Zip == street.Zip)
            : zips.FirstOrDefault(z => EndsWithWords(parsed.Rest, Words(z.City)))
              ?? (parsed.Zip != null ? zips[0] : null);
        if (zip == null)
        {
            return null;
        }

        var streetText = street != null
            ? street.Street.ToUpperInvariant()
            : string.Join(" ", EndsWithWords(parsed.Rest, Words(zip.City))
                ? parsed.Rest.Take(parsed.Rest.Count - Words(zip.City).Count)
                : parsed.Rest);
        var streetAddress = (parsed.Number == null ? streetText : $"{parsed.Number} {streetText}").Trim();
        var complete = parsed.Number != null && street != null && parsed.Number >= street.Low && parsed.Number <= street.High;
        var city = zip.City.ToUpperInvariant();
        var place = $"{city}, {zip.StateK.ToUpperInvariant()} {zip.Zip}";

        return new NormalizedAddressModel
        {
            NormalizedAddress = streetAddress.Length == 0 ? place : $"{streetAddress}, {place}",
            StreetAddress = streetAddress,
            City = city,
            State = zip.StateK.ToUpperInvariant(),
            Zip = zip.Zip,
            County = zip.County,
            Lat = zip.Lat.ToString("0.000000", CultureInfo.InvariantCulture),
            Long = zip.Long.ToString("0.000000", CultureInfo.InvariantCulture),
            PartialMatch = !complete,
        };
    }

    private static bool EndsWithWords(IReadOnlyList<string> words, IReadOnlyList<string> suffix)
    {
        return suffix.Count > 0 && suffix.Count <= words.Count && StartsWithWords(words.Skip(words.Count - suffix.Count).ToList(), suffix);
    }

    internal static List<string> Suggest(DataStore store, string? partialAddress, string? latLong, int max)
    {
        // The last word may be cut short, so it is matched both as typed and abbreviated.
        var asTyped = Words(partialAddress, abbreviateLast: false);
        var abbreviated = Words(partialAddress);
        int? number = null;
        if (asTyped.Count > 0 && int.TryParse(asTyped[0], NumberStyles.None, CultureInfo.InvariantCulture, out var n))
        {
            number = n;
            asTyped.RemoveAt(0);
            abbreviated.RemoveAt(0);
        }
        if (asTyped.Count == 0)
        {
            return new List<string>();
        }

        var typed = new[] { string.Join(" ", asTyped), string.Join(" ", abbreviated) };
        var origin = ParseLatLong(latLong);
        return store.Streets
            .Join(store.Zips, s => s.Zip, z => z.Zip, (s, z) => (street: s, zip: z))
            .Where(x => number == null || (number >= x.street.Low && number <= x.street.High))
            .Select(x => (x.street, x.zip, text: $"{x.street.Street.ToUpperInvariant()}, {x.zip.City.ToUpperInvariant()}, {x.zip.StateK.ToUpperInvariant()} {x.zip.Zip}"))
            // The typed words must begin the street, and may go on into the city, state and zip.
            .Where(x => typed.Any(t => x.text.Replace(",", "").StartsWith(t, StringComparison.Ordinal)))
            .OrderBy(x => origin == null ? 0 : Distance(origin.Value, (x.zip.Lat, x.zip.Long)))
            .ThenBy(x => x.text, StringComparer.Ordinal)
            .Select(x => number == null ? x.text : $"{number} {x.text}")
            .Take(max)
            .ToList();
    }

    private static (double Lat, double Long)? ParseLatLong(string? latLong)
    {
        var parts = (latLong ?? "").Split(',');
        return parts.Length == 2
               && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
               && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng)
            ? (lat, lng)
            : null;
    }

    /// <summary>The distance in degrees (enough to tell nearer from farther).</summary>
    private static double Distance((double Lat, double Long) a, (double Lat, double Long) b)
    {
        var dLat = a.Lat - b.Lat;
        var dLong = (a.Long - b.Long) * Math.Cos(a.Lat * Math.PI / 180);
        return Math.Sqrt(dLat * dLat + dLong * dLong);
    }
}
