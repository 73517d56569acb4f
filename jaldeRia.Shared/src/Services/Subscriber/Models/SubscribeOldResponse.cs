/*
 * Response carrying only a message string, which must be set at initialization.
 */
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.Subscriber.Models;

public class SubscribeOldResponse
{
    [Required]
    public required string ResponseMessage { get; set; }

}
