/*
 * Async submission of a ContactUsFormModel that returns nothing beyond completion.
 */
namespace jaldeRia.Shared.Services.ContactUs;

public interface IContactUsApiService
{
        Task PostContactForm(ContactUsFormModel contactUsFormModel);
}
