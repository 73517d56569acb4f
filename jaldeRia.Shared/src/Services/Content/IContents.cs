namespace jaldeRia.Shared.Services.Content;

/// <summary>
/// Marks a class that holds the texts of one page or component. Each such class names the key
/// its content is fetched by (see ContentRequest.ComponentK), and the content service's
/// label-to-text map is read into its properties.
/// </summary>
public interface IContents
{
}
