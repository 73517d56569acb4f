/*
 * Holds the text for the FAQ page: a heading, an intro blurb, labels for read-more, search and
 * no-results, and SEO title, keywords and description. All eight strings are required and
 * init-only, so each must be set when the object is created and cannot change afterwards. The
 * class implements IContents.
 */
using jaldeRia.Shared.Services.Content;
using System.Diagnostics.CodeAnalysis;

namespace jaldeRia.Client.Components.FAQ;

public class FaqPageContents : IContents
{
    /// <summary>
    /// Id is the string "FaqPageContents". Because it is produced with nameof, it changes together
    /// with the class name.
    /// </summary>
    public const string Id = nameof(FaqPageContents);

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string Heading { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string Blurb { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string ReadMoreText { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string SearchText { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string NoneFound { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string SeoTitle { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string SeoKeywords { get; init; }

    [SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
    public required string SeoDescription { get; init; }
}
