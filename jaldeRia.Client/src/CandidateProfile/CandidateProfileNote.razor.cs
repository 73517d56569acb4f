/*
 * Opens a full-width image dialog for a published note, titled with the cascaded content's
 * CapturedOn text followed by the note's image date.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Models;
using Microsoft.AspNetCore.Components;
using MudBlazor;


namespace jaldeRia.Client.Components.CandidateProfile
{
    public partial class CandidateProfileNote : IVG_ComponentBase
    {
        [Parameter] public PublishedNote PublishedNote { get; set; }
        [Parameter] public string DisclaimerChar { get; set; } = "*";

        [CascadingParameter] CandidateProfileContent _content { get; set; }

        private void OnCameraClick()
        {
            // The custom MM/dd/yyyy format uses the current culture's date separator in place of
            // each "/".
            var tagTitle = $"{_content.CapturedOn} {PublishedNote.ImageDate:MM/dd/yyyy}";

            var parameters = new DialogParameters<ImageDialog>
            {
                { x => x.ImageSrc, PublishedNote.ImageURL! },
                { x => x.ImgTagTitle, tagTitle },
            };
            var options = new DialogOptions
            {
                CloseButton = true,
                CloseOnEscapeKey = true,
                MaxWidth = MaxWidth.ExtraLarge,
                FullWidth = true
            };
            // The same text serves as both the dialog title and the image tag title.
            DialogService.Show<ImageDialog>(tagTitle, parameters, options);
        }
    }
}
