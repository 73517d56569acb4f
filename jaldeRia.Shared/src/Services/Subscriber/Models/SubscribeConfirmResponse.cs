/*
 * Pairs a signup form with its confirm popup message; both are required at initialization.
 */
using IVG.Data.Models.VG;
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.Subscriber.Models;
public class SubscribeConfirmResponse
{
    [Required]
    public required SignupFormModel SignupForm { get; set; }
    [Required]
    public required string ConfirmPopupMessage { get; set; }

}
