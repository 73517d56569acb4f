/*
 * Holds an optional election key and office level key, both null unless set.
 */
namespace jaldeRia.Shared.Services.Election;

public class GetOfficeLevelRequest
{
	public int? ElecK { get; set; }
	public int? OfficeLevelK { get; set; }
}
