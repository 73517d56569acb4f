/*
 * Base for components that draw one state. Each subclass names its State and looks up that state's
 * StateProps once from the AllStateProps cascade. It then builds CSS classes from those props, and
 * the classes turn gold when the state equals the cascaded SelectedState.
 */
using System;
using System.Collections.Generic;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MapBanner.States {
  public abstract class StatePathBase : ComponentBase {
    protected StateProps _stateProps;

    public abstract UsState State { get; }
    [CascadingParameter(Name = "AllStateProps")]
    public required Dictionary<UsState, StateProps> AllStateProps { get; set; }

    [CascadingParameter(Name = "SelectedState")]
    public UsState? SelectedState { get; set; }

    protected override void OnInitialized() {
      base.OnInitialized();
      // Runs once per instance, so later changes to AllStateProps are not picked up, and a missing
      // key throws here during initialization.
      _stateProps = GetStateProp();
    }

    /// <summary>
    /// If State equals SelectedState, this returns "state state-gold-color". Otherwise an entry
    /// with the default color gives "state state-light-color". A null SelectedState never matches.
    /// </summary>
    protected string GetClasses() {
      if (_stateProps == null) throw new ArgumentNullException("Map was missing props for this state: " + State);
      return "state " + (SelectedState == State ? "state-gold-color" : _stateProps.StateColor);
    }

    private StateProps GetStateProp() {
      AllStateProps.TryGetValue(State, out StateProps stateProps);
      if (stateProps == null) {
        throw new ArgumentNullException("Map was missing props for this state: " + State);
      }
      return stateProps;
    }
  }
}
