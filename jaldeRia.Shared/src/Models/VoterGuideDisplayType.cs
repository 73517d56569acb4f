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
    
    PublishedElection,

    // The names the client components use, each standing for the state above with the same
    // meaning.
    LandingPage = NoAddress,
    UnknownZip = InvalidAddress,
    UspsOutsideOfScheduling = WorkingOn,
    BallotNextYear = WorkingOn,
    NoActiveElection = ComingSoon,
    BallotFuture = ComingSoon,
    ViewBallotPage = PublishedElection,
    Ballot = PublishedElection
}
