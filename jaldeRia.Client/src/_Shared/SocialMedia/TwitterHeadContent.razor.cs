using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.SocialMedia;

/// <summary>
/// Renders the Twitter card meta tags for a large-image summary. Site and creator handles default
/// to the site's own account.
/// </summary>
public class TwitterHeadContent : ComponentBase
{
    /// <summary>
    /// Gets or sets the site's Twitter handle. Defaults to "@tordevik".
    /// </summary>
    [Parameter] public string Site { get; set; } = "@tordevik";

    /// <summary>
    /// Gets or sets the creator's Twitter handle. Defaults to "@tordevik".
    /// </summary>
    [Parameter] public string Creator { get; set; } = "@tordevik";

    /// <summary>
    /// Gets or sets the Twitter title caption.
    /// </summary>
    [Parameter] public required string Title { get; set; }

    /// <summary>
    /// Gets or sets the Twitter description.
    /// </summary>
    [Parameter] public required string Description { get; set; }

    /// <summary>
    /// Gets or sets the Twitter image URL.
    /// </summary>
    [Parameter] public required string Image { get; set; }

    /// <summary>
    /// Gets or sets the Twitter image alt description.
    /// </summary>
    [Parameter] public required string ImageAlt { get; set; }

    /// <summary>
    /// As with the Facebook tags, each call uses four sequence numbers, so the starting numbers
    /// step by four after the leading markup at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<meta name=\"twitter:card\" content=\"summary_large_image\">\r\n    ");
        AddMetaTag(builder, 1, "twitter:site", Site);
        AddMetaTag(builder, 5, "twitter:title", Title);
        AddMetaTag(builder, 9, "twitter:description", Description);
        AddMetaTag(builder, 13, "twitter:image", Image);
        AddMetaTag(builder, 17, "twitter:image:alt", ImageAlt);
        AddMetaTag(builder, 21, "twitter:creator", Creator, addSeparator: false);
    }

    /// <summary>
    /// Twitter tags use the name attribute, while Open Graph tags use property.
    /// </summary>
    private static void AddMetaTag(RenderTreeBuilder builder, int sequence, string name, string content,
        bool addSeparator = true)
    {
        builder.OpenElement(sequence, "meta");
        builder.AddAttribute(sequence + 1, "name", name);
        builder.AddAttribute(sequence + 2, "content", content);
        builder.CloseElement();
        if (addSeparator)
        {
            builder.AddMarkupContent(sequence + 3, "\r\n    ");
        }
    }
}
