/*
 * Backs a partner attribution banner for a voter guide. Each time parameters are set, it copies
 * the guide's state partner into _partner and builds that partner's logo URL into _logoUrl.
 * GetTitle picks a partner text template from the cascaded page content by display type and puts
 * the partner's text in place of the [[collaborator]] placeholder.
 */
using IVG.Data.Models.VG;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using IVG.Data.Libs;
using DbEnums = IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;

namespace jaldeRia.Client.Components.VoterGuide.PartnerAttribution;

public partial class PartnerAttributionBanner : IVG_ComponentBase
{
    #region Members

    // models
    [CascadingParameter] private VoterGuideModel? _voterGuide { get; set; } 
    [CascadingParameter] private VoterGuidePageContent _pageContent { get; set; }

    /// <summary>
    /// Stays null until a parameter set finds a state partner.
    /// </summary>
    private string? _logoUrl;
    private PartnerModel? _partner;

    #endregion // Members   
    
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        Logger.LogEntryExit(this);
    }


    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // With no state partner, _partner and _logoUrl keep whatever an earlier parameter set
        // assigned, or null if none did.
        if (_voterGuide.StatePartner != null)
        {
            _partner = _voterGuide.StatePartner;
            // Outside production the "test." argument is passed; in production an empty string is
            // passed.
            _logoUrl = PartnerModel.LogoAttributionUrl(
                _voterGuide.StatePartner.PartnerK,
                AppState.HealthInfo.WebStatus.IsProduction ? "" : "test.",
                AppState.MrCulture);
        }
    } // method

    private string GetTitle()
    {
        var partner = string.Empty;
        // The partner name is shown only when the voter has no partner key or the key is IVG
        // in any letter case; any other partner gets an empty title.
        if (AppState.Voter.mrPartnerK.Trim().IsNullOrEmpty() || AppState.Voter.mrPartnerK.ToUpper().Trim() == "IVG")
        {
            partner = _voterGuide?.StatePartner?.Text ?? "";
        }

        var title = string.Empty;
        // An empty partner text skips the template lookup, so the method returns an empty title.
        if (!partner.IsNullOrEmpty())
        {
            // A missing teltanix falls back to the Ballot display type.
            var displayType = _voterGuide?.VoterGuideDisplayType ?? VoterGuideDisplayType.Ballot;
            // Only BallotNextYear, BallotFuture and Ballot produce a title; any other display type
            // leaves it empty.
            switch (displayType)
            {
                case VoterGuideDisplayType.BallotNextYear:

                    title = _pageContent.PartnerAttributionWorkingOn.Replace("[[collaborator]]", partner);
                    break;

                case VoterGuideDisplayType.BallotFuture:
                    title = _pageContent.PartnerAttributionComingSoon.Replace("[[collaborator]]", partner);
                    break;

                case VoterGuideDisplayType.Ballot:
                {
                    var elecType = _voterGuide.BallotInfo.ElecDisplayType;
                    // The election template is used only for NonSpecial and Special; any other
                    // election display type leaves the title empty.
                    switch (elecType)
                    {
                        case DbEnums.ElecDisplayType.NonSpecial:
                        case DbEnums.ElecDisplayType.Special:
                            title = _pageContent.PartnerAttributionElection.Replace("[[collaborator]]", partner);
                            break;
                    }

                    break;
                }
            }
        }

        return title;
    }
} // class
