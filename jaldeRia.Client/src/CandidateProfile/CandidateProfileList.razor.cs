/*
 * Shows part of a candidate's list of people and, on a "more" click, opens a MudBlazor message-box
 * dialog that lists every line of People, with each DisclaimerChar in superscript.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile
{
    public partial class CandidateProfileList : IVG_ComponentBase
    {
        [Parameter] public required string People { get; set; }
        [Parameter] public int Count { get; set; }
        [Parameter] public int CountToShow { get; set; } = 5;
        [Parameter] public string DialogTitle { get; set; } = "";
        [Parameter] public string DisclaimerChar { get; set; } = "*";

        private void OnMoreClick()
        {
            // For example "Ann*\r\nBob" becomes "Ann<sup>*</sup>" and "Bob"; the empty entry
            // between \r and \n is dropped, and an empty DisclaimerChar makes Replace throw.
            var names = People.Replace(DisclaimerChar, "<sup>" + DisclaimerChar + "</sup>").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var body = string.Join("<br/>", names);

            var parameters = new DialogParameters<MessageBoxDialog>
            {
                { x => x.Title, DialogTitle },
                { x => x.Description, body }
            };
            var options = new DialogOptions
            {
                CloseButton = true,
                CloseOnEscapeKey = true,
                MaxWidth = MaxWidth.Medium,
            };
            // The title goes in through the Title parameter, so the dialog service gets an empty
            // one.
            DialogService.Show<MessageBoxDialog>("", parameters, options);
        }
    }
}
