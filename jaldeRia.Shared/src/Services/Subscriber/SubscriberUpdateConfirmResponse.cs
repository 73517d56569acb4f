/*
 * Same shape as SubscribeConfirmResponse: a signup form and a confirm popup message, both required
 * at initialization.
 */
using IVG.Data.Models.VG;
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.Subscriber;
public class SubscriberUpdateConfirmResponse
{
    [Required]
    public required SignupFormModel SignupForm { get; set; }

    [Required]
    public required string ConfirmPopupMessage { get; set; }

}
