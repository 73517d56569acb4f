/*
 * Lookup request in which every field is optional: a plain or encrypted SubscriberK, an email and
 * name, and either a single-line or a normalized address.
 */
using IVG.Data.Models.VgCache;
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.Subscriber.Models;
public class GetSubscriberRequest
{
    public int? SubscriberK { get; set; }

    public string? EncryptedSubscriberK { get; set; }

    public string? EmailAddress { get; set; }

    public string? FirstName { get; set; }

    public string? LastName { get; set; }

    public string? SingleLineAddress { get; set; }

    public NormalizedAddressModel? NormalizedAddress { get; set; }
}
