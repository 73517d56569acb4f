/*
 * Loads one published election and shows it in an ElectionBanner. The Fetch component receives
 * Request as its arguments and GetElectionAsync as its loader. On success it renders OkView, which
 * cascades the loaded record so ElectionBanner can pick it up as a cascading value. The page also
 * sets the browser title and logs a visit under WebPage.Test.
 */
using IVG.Data.Libs;
using DbEnums = IVG.Data.Libs.DbEnums;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components.VoterGuide.Election;
using jaldeRia.Shared.Services.Election;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace jaldeRia.Client.Components;

[Route("/test")]
public class Test : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
        {
            title.AddContent(2, "priveMex - Components");
        }));
        builder.CloseComponent();

        builder.OpenComponent<LogVisit>(3);
        builder.AddComponentParameter(4, "WebPageK", DbEnums.WebPage.Test);
        builder.CloseComponent();

        builder.OpenComponent<Fetch<VgFinalElectionRecord, GetElectionRequest>>(5);
        builder.AddComponentParameter(6, "Args", Request);
        builder.AddComponentParameter(7, "FetchFunc", (Func<GetElectionRequest, Task<VgFinalElectionRecord>>)GetElectionAsync);
        builder.AddAttribute(8, "OkView", (RenderFragment<VgFinalElectionRecord>)(fetchContext => content =>
        {
            content.OpenComponent<CascadingValue<VgFinalElectionRecord>>(9);
            content.AddComponentParameter(10, "Value", fetchContext);
            content.AddAttribute(11, "ChildContent", (RenderFragment)(cascade =>
            {
                cascade.OpenComponent<ElectionBanner>(12);
                cascade.CloseComponent();
            }));
            content.CloseComponent();
        }));
        // The Fetch component is keyed by the request, so Blazor ties its identity to that value
        // when diffing.
        builder.SetKey(Request);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each read builds a new request with a fixed election key and the published state.
    /// </summary>
    public GetElectionRequest Request
    {
        get
        {
            return new GetElectionRequest
            {
                ElecK = 899,
                PublishedOrCreated = EntityState.Published,
            };
        }
    }

    private async Task<VgFinalElectionRecord> GetElectionAsync(GetElectionRequest request)
    {
        var elections = await ApiElectionService.GetPublishedElections(request);
        // Only the first returned election is used; LINQ First throws if none come back.
        return elections.First();
    }

}
