/*
 * Declares the parameters a parent supplies to the election search component. These are the
 * current search text, callbacks to raise when a search starts and when it finishes, and the
 * parent's MudTextField for the search input.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.OfficeLevel;
using jaldeRia.Shared.Services.Search;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

public partial class ElectionSearch : IVG_ComponentBase
{
    [Parameter] public required string SearchText { get; set; }
    [Parameter] public required EventCallback OnSearchStart { get; set; }
    [Parameter] public required EventCallback OnSearchFinish { get; set; }
    
    [Parameter]
    public required MudTextField<string> SearchInputRef { get; set; }
}
