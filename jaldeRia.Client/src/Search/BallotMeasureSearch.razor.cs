/*
 * Declares the parameters a ballot-measure search component takes from its parent: the current
 * search text, callbacks raised around a search, and a reference to the parent's text field.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Services.Search.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components.Search;

public partial class BallotMeasureSearch : IVG_ComponentBase
{
    [Parameter] public required string SearchText { get; set; }

    [Parameter] public required EventCallback OnSearchStart { get; set; }

    [Parameter] public required EventCallback OnSearchFinish { get; set; }

    [Parameter] public required MudTextField<string> SearchInputRef { get; set; }
}
