using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Print;

/// <summary>
/// Every property is required, so an object initializer must set each one. The defaults apply only
/// where the object is created without one.
/// </summary>
public class PrintPageContents : IContents
{
    /// <summary>
    /// The Id is the class name, used as the key for fetching these contents.
    /// </summary>
    public const string Id = "PrintPageContents";

    /// <summary>
    /// Message displayed when no candidates are selected.
    /// </summary>
    public required string Message { get; init; } = "You don't have anything to print.";

    /// <summary>
    /// Call to action displayed with the message.
    /// </summary>
    public required string CallToAction { get; init; } = "Vote Wisely";

    /// <summary>
    /// Defines the text that appears on the "return to TeltaNix" button.
    /// </summary>
    public required string Button { get; init; } = "View your TeltaNix";
}
