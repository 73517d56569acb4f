/*
 * Renders one ballot-measure note as a borderless paper block: the note text, optionally preceded
 * by a superscript disclaimer marker, then a right-aligned row holding a source link and/or an
 * image button. BuildRenderTree opens the MudPaper and hands its body to RenderPaperContent, which
 * reads the PublishedNote parameter on each render. ShouldShowImageIcon gates both the row and the
 * button, and OnCameraClick opens an ImageDialog showing the note's image URL.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SharedStringExtensions = jaldeRia.Shared.Utilities.StringExtensions;

namespace jaldeRia.Client.Components.BallotMeasure;

public class BallotMeasureDetailNote : IVG_ComponentBase
{
    /// <summary>
    /// Inline SVG markup passed directly as the MudIcon Icon value, so the button needs no separate
    /// icon asset.
    /// </summary>
    private const string CameraIcon =
        "<svg viewBox=\"0 0 26 20\"\r\n     xmlns=\"http://www.w3.org/2000/svg\"\r\n     fill=\"currentColor\">\r\n" +
        "    <path id=\"path2\"\r\n          d=\"M 5,1 H 4 C 3.448,1 3,1.448 3,2 H 6 C 6,1.448 5.552,1 5,1 Z\" />\r\n" +
        "    <circle id=\"circle4\" r=\"5\" cy=\"11\" cx=\"13\" />\r\n" +
        "    <path id=\"path6\"\r\n          d=\"M 24,3 H 19.736 C 18.978,3 18.286,2.572 17.947,1.894 L 17.553,1.105 C 17.214,0.428 16.521,0 15.764,0 H 10.236 C 9.478,0 8.786,0.428 8.447,1.106 L 8.053,1.895 C 7.714,2.572 7.021,3 6.264,3 H 2 C 0.895,3 0,3.895 0,5 v 13 c 0,1.105 0.895,2 2,2 h 22 c 1.105,0 2,-0.895 2,-2 V 5 C 26,3.895 25.105,3 24,3 Z M 13,18 C 9.140,18 6,14.86 6,11 6,7.14 9.14,4 13,4 c 3.86,0 7,3.14 7,7 0,3.86 -3.14,7 -7,7 z M 22,7 c -0.552,0 -1,-0.448 -1,-1 0,-0.552 0.448,-1 1,-1 0.552,0 1,0.448 1,1 0,0.552 -0.448,1 -1,1 z\" />\r\n" +
        "</svg>";

    [Parameter]
    public PublishedNote PublishedNote { get; set; } = default!;

    /// <summary>
    /// Marker rendered in a sup element before the note when ShowDisclaimer is true; callers may
    /// override the default asterisk.
    /// </summary>
    [Parameter]
    public string DisclaimerChar { get; set; } = "*";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(0);
        builder.AddComponentParameter(1, "Class", "reset-default py-5 px-8");
        builder.AddComponentParameter(2, "Elevation", 0);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderPaperContent);
        builder.CloseComponent();
    }

    private void RenderPaperContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<IVG_Text>(0);
        builder.AddComponentParameter(1, "Typo", Typo.body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder =>
        {
            // Compared with true, so any value other than true skips the marker.
            if (PublishedNote.ShowDisclaimer == true)
            {
                textBuilder.OpenElement(0, "sup");
                textBuilder.AddContent(1, DisclaimerChar);
                textBuilder.CloseElement();
            }
            // The note is trimmed first, so whitespace around the stored text never reaches the
            // rendered output.
            textBuilder.AddContent(2, SharedStringExtensions.AsMarkupString(PublishedNote.Note.Trim()));
        }));
        builder.CloseComponent();

        // The footer row is emitted only when it has something to hold: a non-empty SourceUrl, an
        // image button, or both.
        if (!PublishedNote.SourceUrl.IsNullOrEmpty() || ShouldShowImageIcon())
        {
            // Sequence numbers 3 to 12 stay distinct across the optional branches, so Blazor's
            // diffing can match each piece when the link or button appears or disappears.
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "d-inline-flex align-center justify-end");
            builder.AddAttribute(5, "style", "width: 100%;");

            if (!PublishedNote.SourceUrl.IsNullOrEmpty())
            {
                builder.OpenComponent<IVG_Text>(6);
                builder.AddComponentParameter(7, "Typo", Typo.body2);
                builder.AddComponentParameter(8, "Align", Align.Right);
                builder.AddAttribute(9, "ChildContent", (RenderFragment)(linkBuilder =>
                {
                    linkBuilder.OpenElement(0, "a");
                    linkBuilder.AddAttribute(1, "href", PublishedNote.SourceUrl);
                    linkBuilder.AddAttribute(2, "target", "_blank");
                    // The link opens in a new tab; noopener noreferrer keeps the opened page from
                    // reaching this window through window.opener and withholds the referrer.
                    linkBuilder.AddAttribute(3, "rel", "noopener noreferrer");
                    // Link text is wrapped as " [text] " with spaces outside the brackets, which
                    // separates it from the button beside it.
                    linkBuilder.AddMarkupContent(4, " [");
                    linkBuilder.AddContent(5, PublishedNote.SourceLinkText);
                    linkBuilder.AddMarkupContent(6, "] ");
                    linkBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            if (ShouldShowImageIcon())
            {
                builder.OpenComponent<PRIVEMEX_Button>(10);
                builder.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCameraClick));
                builder.AddAttribute(12, "ChildContent", (RenderFragment)(iconBuilder =>
                {
                    iconBuilder.OpenComponent<MudIcon>(0);
                    iconBuilder.AddComponentParameter(1, "Icon", CameraIcon);
                    iconBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }
    }

    private void OnCameraClick()
    {
        // The same string is used as both the dialog title and the image's title text; ImageDate
        // is formatted as a two-digit month, a two-digit day and a four-digit year.
        var imgTagTitle = $"Captured on {PublishedNote.ImageDate:MM/dd/yyyy}";

        var parameters = new DialogParameters<ImageDialog>
        {
            { x => x.ImageSrc, PublishedNote.ImageURL! },
            { x => x.ImgTagTitle, imgTagTitle }
        };
        var options = new DialogOptions { CloseButton = true, CloseOnEscapeKey = true, MaxWidth = MaxWidth.Small, FullWidth = true };
        DialogService.Show<ImageDialog>(imgTagTitle, parameters, options);
    }

    private bool ShouldShowImageIcon()
    {
        // The button needs all three conditions: Image present, Image Length over 1, and an
        // ImageURL that is not null or whitespace; the URL check runs only after both Image checks
        // pass.
        if (PublishedNote.Image is not null)
            if (PublishedNote.Image?.Length > 1)
                return !PublishedNote.ImageURL!.IsNullOrWhiteSpace();

        return false;
    }
}
