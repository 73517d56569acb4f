/*
 * Async content fetch whose result type the caller picks through T.
 */
namespace jaldeRia.Shared.Services.Content;

public interface IApiContentService
{
    Task<T> GetContents<T>(ContentRequest contentRequest);
}
