/*
 * Names a content component and culture. ClearCache is read, then reset to false, by
 * ContentServiceDecorator.
 */
namespace jaldeRia.Shared.Services.Content;

public class ContentRequest
{
	public required string ComponentK { get; init; }
	public bool ClearCache { get; set; }
	public string? CultureInfoK { get; set; } = "en-US";
}
