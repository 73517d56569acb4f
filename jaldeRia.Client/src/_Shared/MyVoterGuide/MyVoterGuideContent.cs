/*
 * Holds five required display strings, set only at initialization, for an address-entry box:
 * placeholder, button caption, two validation messages and a re-entry caption. Id is a constant
 * equal to the class name.
 */
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components._Shared.MyVoterGuide;

public class MyVoterGuideContent : IContents
{
    public const string Id = "MyVoterGuideContent";
    
    public required string Placeholder { get; init; }
    public required string ButtonText { get; init; }
    
    public required string InvalidAddressMessage { get; init; }
    public required string EmptyAddressMessage { get; init; }
    public required string CloseAndReenter { get; init; }
}
