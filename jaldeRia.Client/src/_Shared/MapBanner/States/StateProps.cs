/*
 * Holds the data for one state on the map: its color class, an optional click handler or link, and
 * its coverage level and blurb.
 */
using System;
using System.Threading.Tasks;
using jaldeRia.Shared.Utilities.Const;

namespace jaldeRia.Client.Components._Shared.MapBanner.States {
  public class StateProps {
    public static class StateColorOption {
      public const string StateGold   = "state-gold-color";
      public const string StateDark   = "state-dark-color";
      public const string StateMedium = "state-medium-color";
      public const string StateLight  = "state-light-color";
    }
    
    public required UsState UsState { get; init; }
    public Func<Task> OnClick { get; init; }
    public string Href { get; init; }
    /// <summary>
    /// Defaults to the light class when not set, and StatePathBase appends this value after "state
    /// ".
    /// </summary>
    public string StateColor { get; init; } = StateColorOption.StateLight;
    public CoverageOption? Coverage { get; init; }
    /// <summary>
    /// Unlike the other members it has a setter, so it can change after the object is constructed.
    /// </summary>
    public string CoverageBlurb { get; set; }

    public enum CoverageOption {
      FederalOnly,
      FederalAndStateWide,
      FullCoverage
    }
  }
}
