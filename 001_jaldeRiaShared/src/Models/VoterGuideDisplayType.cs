namespace jaldeRia.Shared.Models;

/// <summary>
/// Which teltanix state to show, from no address entered through to a published election.
/// </summary>
public enum VoterGuideDisplayType
{
    NoAddress,
    InvalidAddress,
    WorkingOn,
    ComingSoon,
    
    PublishedElection
}
