/*
 * Composes a page as a fixed sequence of sections: a hero banner, partner attribution, a signup
 * banner, a pre-election checklist for the guide's state, an insights carousel in a white section
 * and an interested-in banner in a gray section. The signup title comes from page content with the
 * state's text inserted by GetTitle. Both cascading values are dereferenced with `!` while
 * building, so both must be supplied. OnParametersSetAsync records the state text last seen.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Models.VG;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide;
public class VoterGuideWorkingOn : IVG_ComponentBase
{
  #region CascadingValue
  [CascadingParameter] private VoterGuideModel? _voterGuide { get; set; }
  [CascadingParameter] private VoterGuidePageContent? _pageContent { get; set; }
  #endregion

  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    builder.OpenComponent<VoterGuideHeroBanner>(0);
    builder.CloseComponent();
    builder.AddMarkupContent(1, "\r\n\r\n");
    builder.OpenComponent<PartnerAttribution.PartnerAttributionBanner>(2);
    builder.CloseComponent();
    builder.AddMarkupContent(3, "\r\n\r\n");
    builder.OpenComponent<_Shared.SignupBanner.SignupBanner>(4);
    // GetTitle runs on every render, so the title follows the current state and page content.
    builder.AddComponentParameter(5, "Title", GetTitle());
    builder.AddComponentParameter(6, "BannerLocation", SignupFormLocation.WorkingOnPage);
    builder.AddComponentParameter(7, "Reference", "Working On Page");
    builder.CloseComponent();
    builder.AddMarkupContent(8, "\r\n\r\n<br>\r\n\r\n");
    builder.OpenComponent<MudContainer>(9);
    builder.AddComponentParameter(10, "MaxWidth", MaxWidth.Medium);
    builder.AddAttribute(11, "ChildContent", (RenderFragment)(content =>
    {
      content.OpenComponent<_Shared.PreElectionChecklistBanner.PreElectionChecklist>(12);
      // The checklist receives the state object itself rather than its text.
      content.AddComponentParameter(13, "UsState", _voterGuide!.USState);
      content.CloseComponent();
    }));
    builder.CloseComponent();
    builder.AddMarkupContent(14, "\r\n<br>\r\n\r\n");
    builder.OpenComponent<PageSection>(15);
    builder.AddComponentParameter(16, "SectionVariant", PageSection.Variant.White);
    builder.AddAttribute(17, "ChildContent", (RenderFragment)(content =>
    {
      content.OpenComponent<_Shared.VoterInsightsCarousel.VoterInsightsCarousel>(18);
      content.AddComponentParameter(19, "Title", _pageContent!.GetInformedTitle);
      content.CloseComponent();
    }));
    builder.CloseComponent();
    builder.AddMarkupContent(20, "\r\n\r\n");
    builder.OpenComponent<PageSection>(21);
    builder.AddComponentParameter(22, "SectionVariant", PageSection.Variant.Gray);
    builder.AddAttribute(23, "ChildContent", (RenderFragment)(content =>
    {
      content.OpenComponent<_Shared.InterestedInBanner.InterestedInBanner>(24);
      content.CloseComponent();
    }));
    builder.CloseComponent();
  }

  #region OptimizeRefresh
  /// <summary>
  /// Stores the state text seen by the last OnParametersSetAsync call; it is compared as an exact
  /// string.
  /// </summary>
  private string key = "zzz";

  protected override async Task OnParametersSetAsync()
  {
    await base.OnParametersSetAsync();
    // A missing guide or state compares as the empty string, so this returns early only when the
    // stored key is itself empty.
    if (key.Equals(_voterGuide?.USState?.Text ?? ""))
    {
      return;
    }

    key = _voterGuide!.USState!.Text;
  }
  #endregion

  private string GetTitle()
  {
    // Passes the page content's WorkingOnTitle, the state's text (empty when the guide or state is
    // null) and the "[[statename]]" tag to ReplacementTags.Replace.
    return ReplacementTags.Replace(_pageContent!.WorkingOnTitle, _voterGuide?.USState?.Text ?? "", "[[statename]]");
  }
}
