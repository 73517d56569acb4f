/*
 * Holds the unsubscribe page's text as an IContents object with a Title, an UnsubscribeNote and a
 * ResubscribeLink string, all required and settable.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Act.PrayForLeaders;
public class PrayForLeadersUnsubscribePageContent : IContents
{
    public const string Id = "PrayForLeadersUnsubscribePageContent";

    public required string Title { get; set; }

    public required string UnsubscribeNote { get; set; }

    public required string ResubscribeLink { get; set; }
}
