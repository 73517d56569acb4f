/*
 * Posts a contact form to the API and throws when the post does not succeed.
 */
using jaldeRia.Shared.Models;

namespace jaldeRia.Shared.Services.ContactUs;

public interface IContactUsApiService
{
	public Task PostContactForm(ContactUsFormModel contactUsFormModel);
	
}

public class ContactUsApiService : IContactUsApiService
{
	private readonly IIVG_ApiService _apiService;

	public ContactUsApiService(IIVG_ApiService apiService)
	{
		_apiService = apiService;
	}

	public async Task PostContactForm(ContactUsFormModel contactUsFormModel)
	{
		var postResult = await _apiService.PostAsync<string>("api/contact-us", contactUsFormModel);
		// A non-success status or a missing HttpResponse raises a plain Exception. The response
		// body is never read.
		if(postResult.HttpResponse?.IsSuccessStatusCode != true)
			throw new Exception("An error occurred while posting the contact us form");
	}
}
