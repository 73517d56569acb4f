/*
 * Renders the partner card, taking its hover styling and click behavior from whether the cascaded
 * voter guide lists any state partners. The guide is dereferenced with "!", so one must be
 * cascaded from above.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Models;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner;

public partial class FindPartnerCard : IVG_ComponentBase
{
    [CascadingParameter] InterestedInBannerContent? _contentsContext { get; set; }
    [CascadingParameter] VoterGuideModel? _voterGuide { get; set; }

    /// <summary>
    /// The zoom effect is used only when the partner list is empty, the same case in which
    /// OnCardClick navigates.
    /// </summary>
    string _class
    {
        get
        {
            if (_voterGuide!.StatePartners.Count == 0)
            {
                return "hover-zoom";
            }
            else return "hover";
        }
    }

    void OnCardClick()
    {
        if (_voterGuide!.StatePartners.Count == 0)
        {
            NavigationManager!.NavigateTo("/impact-network");
        }
    }
}
