/*
 * Voter and subscriber keys persisted in browser local storage; zero means none stored.
 */
namespace jaldeRia.Client.Components._Shared.AppState;

public class AppStateStorage
{
    public int VoterK { get; set; }
    public int SubscriberK { get; set; }
}
