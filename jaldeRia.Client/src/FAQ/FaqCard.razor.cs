using IVG.Data.Models.VG;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.FAQ;

/// <summary>
/// One question of the FAQ list as a card; its button opens the answer in a dialog.
/// </summary>
public partial class FaqCard : IVG_ComponentBase
{
    [CascadingParameter]
    private FaqPageContents _contents { get; set; } = null!;

    [Parameter]
    public required QuestionAnswerModel FAQ { get; set; }

    private void OnReadMoreClick()
    {
        var parameters = new DialogParameters<FaqAnswerPopup>();
        parameters.Add(x => x.Contents, _contents);
        parameters.Add(x => x.FAQ, FAQ);

        var options = new DialogOptions { CloseButton = true, CloseOnEscapeKey = true, MaxWidth = MaxWidth.Medium, FullWidth = true };
        DialogService.Show<FaqAnswerPopup>("", parameters, options);
    }
}
