/*
 * Holds four UTM values under their lowercase query names and serializes them to JSON with
 * Json.NET, but only when at least one of them has text.
 */
using Newtonsoft.Json;

namespace jaldeRia.Shared.Models;

public class UTM_Parameters
{
    public string utm_campaign { get; set; } = string.Empty;
    public string utm_medium { get; set; } = string.Empty;
    public string utm_source { get; set; } = string.Empty;
    public string utm_content { get; set; } = string.Empty;


    public string ToJson()
    {
        if (!string.IsNullOrWhiteSpace(utm_campaign) ||
            !string.IsNullOrWhiteSpace(utm_medium) ||
            !string.IsNullOrWhiteSpace(utm_source) ||
            !string.IsNullOrWhiteSpace(utm_content))
            return JsonConvert.SerializeObject(this);

        // When all four values are empty or whitespace, the result is an empty string rather than
        // a JSON object with blank fields.
        return "";
    }

}
