/*
 * Dialog content component that receives its MudDialogInstance by cascade, plus a title and
 * description that are empty strings unless set.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public partial class MessageBoxDialog : BaseClasses.IVG_ComponentBase
    {
        [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }
        [Parameter] public string Title { get; set; } = string.Empty;
        [Parameter] public string Description { get; set; } = string.Empty;
    }
}
