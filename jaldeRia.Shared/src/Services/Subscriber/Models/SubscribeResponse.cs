/*
 * Response carrying a required message and the mapped subscriber's keys, both set at
 * initialization.
 */
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.Subscriber.Models;
public class SubscribeResponse
{
    [Required]
    public required string ResponseMessage { get; set; }

    public required EmailSubscriberResponse Subscriber { get; set; }

}
