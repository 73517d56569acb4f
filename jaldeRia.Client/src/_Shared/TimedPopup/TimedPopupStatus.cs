namespace jaldeRia.Client.Components._Shared.TimedPopup;

/// <summary>
/// What is kept in local storage for a triggered popup, so a popup already shown is not shown
/// again on later visits.
/// </summary>
public class TimedPopupStatus
{
    public bool shouldNotShowAgain { get; set; }
}
