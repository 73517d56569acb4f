/*
 * Request objects for the FAQ service. By default a list query asks for page 1 of 9 entries in
 * en-US with no tag or search filter. ClearCache asks the caching decorator to drop its stored
 * entry before reading.
 */
namespace jaldeRia.Shared.Services.FAQ;

public class GetFaqsRequest
{
    public IEnumerable<int> TagKs { get; set; } = new List<int>();
    public string Search { get; set; } = "";
    public string CultureInfoK { get; set; } = "en-US";
    public int Page { get; set; } = 1;
    public int PageSize { get; set; } = 9;
    public bool ClearCache { get; set; }
}

public class GetFaqRequest
{
    public required string FaqId { get; set; }
    public bool ClearCache { get; set; }
}

public class GetFaqTagsRequest
{
    public bool ClearCache { get; set; }
}
