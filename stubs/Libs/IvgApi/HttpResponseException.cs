// Stand-in for the maker's service library (IVG.Libs.IvgApi): the exception its API client throws
// when a call to the web API fails.

namespace IVG.Libs.IvgApi;

public class HttpResponseException : Exception
{
    public HttpResponseException(string message, Exception? innerException = null)
        : base(message, innerException)
    {
    }
}
