/*
 * Pairs an optional candidate key with a partner key that defaults to an empty string.
 */
namespace jaldeRia.Shared.Services.Election;

public class GetIsPartnerEndorsedRequest
{
	public int? CanK { get; set; }
	public string PartnerK { get; set; } = "";
}
