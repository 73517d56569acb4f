using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.TimedPopup;

/// <summary>
/// Text for the teltanix popup, looked up under the class name: the lead text shown above the
/// address form.
/// </summary>
public class MyVoterGuideDialogContents : IContents
{
    public required string LeadText { get; init; }
}
