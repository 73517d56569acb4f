namespace jaldeRia.Shared.Services.SubscriberForm;

/// <summary>
/// Server-side sign-up form service, registered for the server host by AddServerOnlyServices.
/// </summary>
public interface ISubscriberFormService
{
}
