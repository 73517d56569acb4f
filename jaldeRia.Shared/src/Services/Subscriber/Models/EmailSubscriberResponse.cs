/*
 * Record carrying the EmailListSubscriberK and CrmSyncStatusK integers returned for a subscriber.
 */
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.Subscriber.Models;
public record EmailSubscriberResponse
{
    public int EmailListSubscriberK { get; set; }

    public int CrmSyncStatusK { get; set; }



}
