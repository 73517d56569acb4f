/*
 * Gives the partner banner component the voter guide and page content cascaded from an enclosing
 * component.
 */
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Models;

namespace jaldeRia.Client.Components.VoterGuide;


public partial class VoterGuidePartnerCooperationBanner
{
    [CascadingParameter]
    VoterGuideModel _voterGuide { get; set; }
    
    [CascadingParameter]
    VoterGuidePageContent _pageContent { get; set; }
}
