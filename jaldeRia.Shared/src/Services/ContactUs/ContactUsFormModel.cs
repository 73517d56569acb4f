/*
 * Carries the contact form fields. Text fields start empty and can be trimmed in place before
 * sending.
 */
using Newtonsoft.Json;

namespace jaldeRia.Shared.Services.ContactUs;

public class ContactUsFormModel
{
	public string ContactReason { get; set; } = "";
	public string FirstName { get; set; } = "";
	public string LastName { get; set; } = "";
	public string State { get; set; } = "";
	public string Email { get; set; } = "";
	public string Subject { get; set; } = "";
	public string Message { get; set; } = "";
	public int VoterK { get; set; }
	public string PartnerK { get; set; } = "";

	/// <summary>
	/// JsonIgnore keeps this property out of Newtonsoft.Json serialization of the model.
	/// </summary>
	[JsonIgnore] public string? be1f891e6a0 { get; set; } = null;

	/// <summary>
	/// Trims seven text fields and leaves PartnerK and VoterK as they were. Each trimmed field must
	/// be non-null, or the Trim call on it throws.
	/// </summary>
	public void Trim()
	{
		ContactReason = ContactReason.Trim();
		FirstName = FirstName.Trim();
		LastName = LastName.Trim();
		State = State.Trim();
		Email = Email.Trim();
		Subject = Subject.Trim();
		Message = Message.Trim();

	}
}
