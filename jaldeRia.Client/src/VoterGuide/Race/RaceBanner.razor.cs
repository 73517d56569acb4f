/*
 * Renders the header section for one race. It wraps everything in a fragment-navigable element, so
 * the section can be reached by an anchor built from the race title. Inside, a centred stack holds
 * the underlined h3 title, an alert banner fed the race's alert text, and the candidates banner.
 * The race comes from a cascading value and is dereferenced with `!`, so it must be supplied
 * before the first render.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components.VoterGuide.Race;

public class RaceBanner : IVG_ComponentBase
{
  #region CascadingValue
  [CascadingParameter] private VgFinalElectionRecord? _election { get; set; }
  [CascadingParameter] private VgFinalRaceRecord? _race { get; set; }
  #endregion

  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    builder.OpenComponent<NavigableByFragment>(0);
    // The fragment id is the formatted title with every space removed, so "State Senate District
    // 4" becomes "StateSenateDistrict4"; two races with the same title would share an id.
    builder.AddComponentParameter(1, "FragmentId", DisplayRules.FormatRaceTitle(_race!).Replace(" ", ""));
    builder.AddAttribute(2, "ChildContent", (RenderFragment)(fragment =>
    {
      fragment.OpenComponent<MudStack>(3);
      fragment.AddComponentParameter(4, "Justify", (Justify?)Justify.Center);
      fragment.AddComponentParameter(5, "Spacing", 4);
      fragment.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
      {
        stack.OpenComponent<IVG_Text>(7);
        stack.AddComponentParameter(8, "Class", "mb-2");
        stack.AddComponentParameter(9, "Align", Align.Center);
        stack.AddComponentParameter(10, "Typo", Typo.h3);
        stack.AddComponentParameter(11, "Style", "text-decoration: underline;");
        stack.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
        {
          text.AddContent(13, DisplayRules.FormatRaceTitle(_race!));
        }));
        stack.CloseComponent();
        stack.AddMarkupContent(14, "\r\n        ");
        stack.OpenComponent<AlertBanner>(15);
        stack.AddComponentParameter(16, "Text", _race!.RaceAlert);
        stack.CloseComponent();
        stack.AddMarkupContent(17, "\r\n        ");
        stack.OpenComponent<RaceCandidatesBanner>(18);
        stack.CloseComponent();
      }));
      fragment.CloseComponent();
    }));
    builder.CloseComponent();
  }

  #region OptimizeRefresh
  protected override async Task OnParametersSetAsync()
  {
    await base.OnParametersSetAsync();
    // A missing race maps to -1, the same value the field starts with, so a first call with no
    // race returns here; otherwise the new RaceK is recorded.
    if (key == (_race?.RaceK ?? -1))
    {
      return;
    }

    key = _race?.RaceK ?? -1;
  }

  /// <summary>
  /// Holds the RaceK last seen by OnParametersSetAsync, with -1 standing for "no race".
  /// </summary>
  private int key = -1;
  #endregion
}
