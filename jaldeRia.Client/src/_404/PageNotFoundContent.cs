/*
 * Carries the not-found page's Title and HTML Message as IContents content, with Id naming its
 * content key. Both properties have defaults but are required.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._404;

public class PageNotFoundContent : IContents
{
    public const string Id = "PageNotFoundContent";
    public required string Title { get; init; } = "Page Not Found";

    public required string Message { get; init; } =
        "The page you requested can't be found on our website.<br/> Please try going to the <a href='/'>home page</a>.";
}
