/*
 * Carries the five texts the stats banner shows: a title and blurb for each of two statistics,
 * plus a description. Every property is required and init-only, so an instance must set all five
 * and cannot change afterwards.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using MudBlazor;
using MudBlazor.Utilities;
using System.Net.Http.Json;

namespace jaldeRia.Client.Components._Shared.StatsBanner;

public class StatsBannerContent
{
    /// <summary>
    /// Same value as the key StatsBanner passes to FetchContent as ComponentK.
    /// </summary>
    public const string Id = "StatsBannerContent";

    public required string CandidatesResearchTitle { get; init; }
    public required string CandidatesResearchBlurb { get; init; }
    public required string VotersInformedTitle { get; init; }
    public required string VotersInformedBlurb { get; init; }
    public required string Description { get; init; }
};
