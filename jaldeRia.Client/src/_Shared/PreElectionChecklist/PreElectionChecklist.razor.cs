/*
 * Holds the display text for a pre-election checklist: a title and five item captions, each with
 * an English default that can be replaced through its setter. Id is a constant equal to the class
 * name.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace jaldeRia.Client.Components._Shared.PreElectionChecklist;

public class PreElectionChecklistContent
{
    public const string Id = "PreElectionChecklistContent";
    
    public string Title { get; set; } = "Pre-Election Checklist";
    
    public string CheckVoterRegistrationStatus { get; set; } = "Check Voter Registration Status";
    public string RegisterToVote { get; set; } = "Register to Vote";
    public string FindYourDistrict { get; set; } = "Find Your District";
    public string FindYourPollingLocation { get; set; } = "Find Your Polling Location";
    public string GetAbsenteeBallot { get; set; } = "Get Absentee Ballot";
    public string GetVoterGuideReleaseAlerts { get; set; } = "Get TeltaNix Release Alerts";
}
