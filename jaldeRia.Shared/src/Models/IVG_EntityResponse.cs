namespace jaldeRia.Shared.Models;

/// <summary>
/// What IVG_ApiService hands back for every call: the deserialized body, the raw HTTP response
/// and any readable error messages. Data stays unset unless the call succeeded with a body, and
/// HttpResponse stays null when the call never got a response.
/// </summary>
public class IVG_EntityResponse<T>
{
    public T? Data { get; set; }

    public HttpResponseMessage? HttpResponse { get; set; }

    /// <summary>
    /// Starts empty so callers can add to it without a null check.
    /// </summary>
    public List<string> ErrorMessages { get; set; } = new();
}
