using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.SocialMedia;

/// <summary>
/// Renders the Open Graph meta tags that Facebook reads when a page is shared. Tags are emitted in
/// a fixed order, each followed by a line break except the last.
/// </summary>
public class FacebookHeadContents : ComponentBase
{
    /// <summary>
    /// The URL of the page being shared.
    /// </summary>
    [Parameter] public required string URL { get; set; }

    /// <summary>
    /// The title of the page being shared.
    /// </summary>
    [Parameter] public required string Title { get; set; }

    /// <summary>
    /// The description of the page being shared.
    /// </summary>
    [Parameter] public required string Description { get; set; }

    /// <summary>
    /// The image URL of the page being shared.
    /// </summary>
    [Parameter] public required string Image { get; set; }

    /// <summary>
    /// The alt description for the image.
    /// </summary>
    [Parameter] public required string ImageAlt { get; set; }

    /// <summary>
    /// The locale for the page being shared. Defaults to "en-US".
    /// </summary>
    [Parameter] public string Locale { get; set; } = "en-US";

    /// <summary>
    /// The height of the image being shared. Defaults to 850.
    /// </summary>
    [Parameter] public required int ImageHeight { get; set; } = 850;

    /// <summary>
    /// The width of the image being shared. Defaults to 1920.
    /// </summary>
    [Parameter] public required int ImageWidth { get; set; } = 1920;

    /// <summary>
    /// The updated time of the page being shared. Defaults to DateTime.UtcNow.
    /// </summary>
    [Parameter] public DateTime? UpdatedTime { get; set; }

    /// <summary>
    /// Each AddMetaTag call uses four sequence numbers (element, two attributes, separator), so the
    /// starting numbers step by four. The first tag starts at 1 because 0 is the leading markup
    /// block. Keep this spacing when adding or reordering tags.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0,
            "<meta property=\"fb:app_id\" content=\"YOUR_FACEBOOK_APP_ID\">\r\n    <meta property=\"og:type\" content=\"website\">\r\n    ");
        AddMetaTag(builder, 1, "og:locale", Locale);
        AddMetaTag(builder, 5, "og:url", URL);
        AddMetaTag(builder, 9, "og:title", Title);
        AddMetaTag(builder, 13, "og:description", Description);
        AddMetaTag(builder, 17, "og:image", Image);
        AddMetaTag(builder, 21, "og:image:alt", ImageAlt);
        AddMetaTag(builder, 25, "og:image:height", ImageHeight);
        AddMetaTag(builder, 29, "og:image:width", ImageWidth);
        AddMetaTag(builder, 33, "og:updated_time", GetUpdatedTime(), addSeparator: false);
    }

    /// <summary>
    /// Writes one meta tag with property and content attributes. The content is passed as an object
    /// so the integer image sizes need no conversion here.
    /// </summary>
    private static void AddMetaTag(RenderTreeBuilder builder, int sequence, string property, object? content,
        bool addSeparator = true)
    {
        builder.OpenElement(sequence, "meta");
        builder.AddAttribute(sequence + 1, "property", property);
        builder.AddAttribute(sequence + 2, "content", content);
        builder.CloseElement();
        if (addSeparator)
        {
            builder.AddMarkupContent(sequence + 3, "\r\n    ");
        }
    }

    /// <summary>
    /// Uses the current UTC time when no update time was supplied, so the tag is never empty.
    /// </summary>
    private string GetUpdatedTime()
    {
        var updatedTime = UpdatedTime ?? DateTime.UtcNow;
        // T and Z are written as literal characters and each field is zero-padded, for example
        // 2:05:09 in the afternoon becomes 14:05:09. The value is not converted to UTC first.
        return updatedTime.ToString("yyyy-MM-ddTHH:mm:ssZ");
    }
}
