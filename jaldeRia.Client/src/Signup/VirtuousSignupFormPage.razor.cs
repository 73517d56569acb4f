/*
 * Routable signup page that reads four UTM query values and, during initialization, packs them
 * into a UTM_Parameters object and serializes it with ToJson into the acquisition source.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;

namespace jaldeRia.Client.Components.Signup;

[Route("/signup/virtuous")]
public partial class VirtuousSignupFormPage : IVG_ComponentBase
{

    /// <summary>
    /// Each of these properties is null when its query key is absent from the URL.
    /// </summary>
    [SupplyParameterFromQuery(Name = "utm_campaign")]
    public string UtmCampaign { get; set; }

    [SupplyParameterFromQuery(Name = "utm_medium")]
    public string UtmMedium { get; set; }

    [SupplyParameterFromQuery(Name = "utm_source")]
    public string UtmSource { get; set; }

    [SupplyParameterFromQuery(Name = "utm_content")]
    public string UtmContent { get; set; }

    private string _acquisitionSource;
    private UTM_Parameters _utmParameters = new();

    protected override void OnParametersSet()
    {
        base.OnParametersSet();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // Runs once per component instance, so later query changes that reuse this page do not
        // refresh _acquisitionSource.
        HandleUtmParameters();
    }

    private void HandleUtmParameters()
    {
        // Missing values become empty strings, so every field is non-null before ToJson is called.
        _utmParameters.utm_content = UtmContent ?? "";
        _utmParameters.utm_medium = UtmMedium ?? "";
        _utmParameters.utm_source = UtmSource ?? "";
        _utmParameters.utm_campaign = UtmCampaign ?? "";
        _acquisitionSource = _utmParameters.ToJson();
    }
}
