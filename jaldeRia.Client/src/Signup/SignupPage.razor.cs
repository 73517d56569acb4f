using System.ComponentModel.DataAnnotations;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Shared.Utilities;
using IVG.Data.Libs.DbEnums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.Signup;

public class SignupPageContents : IContents
{
    /// <summary>
    /// Must match the ComponentK the signup page passes to FetchContent.
    /// </summary>
    public const string Id = "SignupPageContents";
    public required string Title { get; set; }
    public required string Description { get; set; }
    public required string ActBannerHeading { get; init; }
    public required string ActBannerBlurb { get; init; }
}

/// <summary>
/// Dialog body that shows a message inside a rounded MudDialog, capped at 700px wide.
/// </summary>
public class SignupFormConfirmPopup : ComponentBase
{
    [CascadingParameter] public required MudDialogInstance MudDialog { get; set; }
    [Parameter] public required string Message { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers must stay fixed and unique within this builder; renumbering them
        // changes how the renderer diffs the tree.
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "Class", "rounded-xl");
        builder.AddAttribute(2, "DialogContent", (RenderFragment)(dialogContent =>
        {
            dialogContent.OpenComponent<MudContainer>(3);
            dialogContent.AddComponentParameter(4, "Class", "pb-10 pt-4");
            dialogContent.AddComponentParameter(5, "Style", "max-width: 700px;");
            // Message is rendered as markup, so any HTML in it is emitted as-is rather than
            // escaped.
            dialogContent.AddAttribute(6, "ChildContent", (RenderFragment)(containerContent =>
                containerContent.AddContent(7, Message.AsMarkupString())));
            dialogContent.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

public partial class SignupPage : IVG_ComponentBase
{
    /// <summary>
    ///     Campaign taken from the utm_campaign query parameter.
    ///     Logged with the visit as part of the acquisition source.
    /// </summary>
    [SupplyParameterFromQuery(Name = "utm_campaign")]
    public string? UtmCampaign { get; set; }

    /// <summary>
    ///     Medium taken from the utm_medium query parameter.
    ///     Is set when marketing attempts to track client behavior.
    /// </summary>
    [SupplyParameterFromQuery(Name = "utm_medium")]
    public string? UtmMedium { get; set; }

    /// <summary>
    ///     Source taken from the utm_source query parameter.
    ///     Is set when marketing attempts to track client behavior.
    /// </summary>
    [SupplyParameterFromQuery(Name = "utm_source")]
    public string? UtmSource { get; set; }

    /// <summary>
    ///     Content taken from the utm_content query parameter.
    ///     Is set when marketing attempts to track client behavior.
    /// </summary>
    [SupplyParameterFromQuery(Name = "utm_content")]
    public string? UtmContent { get; set; }

    private string _acquisitionSource;
    private string _markingEventK { get; set; } = string.Empty;
    private UTM_Parameters _utmParameters = new UTM_Parameters();
    

    protected override void OnParametersSet()
    {
        base.OnParametersSet();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // Runs once per component instance, so a later change to the query string on the same
        // instance does not update the acquisition source.
        HandleUtmParameters();
    }

    private void HandleUtmParameters()
    {
        // Missing query parameters become empty strings rather than null, so the serialized
        // parameters keep a fixed shape.
        _utmParameters.utm_content = UtmContent ?? "";
        _utmParameters.utm_medium = UtmMedium ?? "";
        _utmParameters.utm_source = UtmSource ?? "";
        _utmParameters.utm_campaign = UtmCampaign ?? "";

        // The JSON always carries all four keys, each set to "" when its query parameter is
        // absent, and it is passed to LogVisit as the acquisition source.
        _acquisitionSource = _utmParameters.ToJson();
    }
}
