/*
 * Holds one candidate search result: the Candidate passed in by the parent, plus the page contents
 * it gets as a cascading value.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Services.Search.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.Search;

public partial class CandidateSearchResult : IVG_ComponentBase
{
    [CascadingParameter]
    public required SearchPageContents PageContents {get; set;}

    [Parameter]
    public required SearchCandidateResponse Candidate {get; set;}   
}
