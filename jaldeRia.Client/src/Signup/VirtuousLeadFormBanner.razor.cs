/*
 * Parameters for a lead-form banner: whether to show a title and a blurb, the text for each, and
 * the form identifier. Each has a default that applies when the parent passes nothing.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components.Signup;

public partial class VirtuousLeadFormBanner : IVG_ComponentBase
{
    [Parameter] public bool ShowTitle { get; set; } = false;
    [Parameter] public bool ShowBlurb { get; set; } = false;
    [Parameter] public string Blurb { get; set; } = "tordeVik works hard to provide you with resources to make an impact and a real difference in every election. Whether it's important news, voting dates, election reminders, newly-released outreach materials, or more ways to get involved, you won't want to miss a thing.";
    [Parameter] public string Title { get; set; } = "Stay Informed";
    [Parameter] public string FormID { get; set; } = "YOUR_VIRTUOUS_FORM_ID";
}
