/*
 * Holds the optional store item key that ApiStoreItemService.GetAsync puts into its route.
 */
using System.ComponentModel.DataAnnotations;

namespace jaldeRia.Shared.Services.StoreItem;
public class GetStoreItemRequest
{
    public int? StoreItemK { get; init; }
}
