/*
 * Async content fetch that yields a nullable dictionary of string keys and values.
 */
namespace jaldeRia.Shared.Services.Content;

public interface IContentService
{
    Task<Dictionary<string, string>?> GetContents(ContentRequest contentRequest);
}
