/*
 * Holds the required title and instruction text for the donate-by-mail section, identified by its
 * Id constant.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components._Shared.DonateByMail;

public class DonateByMailContents : IContents
{
	public const string Id = "DonateByMailContents";
 
	public required string Title { get; init; }

	public required string InstructionText { get; init; }
}
