/*
 * Defines the subscribe form's bound data with data-annotation validation, then maps it into two
 * other shapes. SubscribeFormDataModel holds the voting address both as one string and as split
 * parts, an optional mailing address, and a reCAPTCHA token. SubscribeFormMapper copies those
 * fields into a SubscribeFormResponse, or copies only the form key, name, email and phone fields
 * into a subscriber record. Neither mapper copies MarketingEventK, SignupLocation or
 * NormalizedAddress.
 */
using IVG.Data.Models.VG;
using IVG.Data.Libs.DbEnums;
using System.ComponentModel.DataAnnotations;
using IVG.Data.Models.VgCache;
using IVG.Data.Models.VgHistory;

namespace jaldeRia.Shared.Models;

public class SubscribeFormDataModel
{
    /// <summary>
    /// The key and tracking fields carry no annotations, so validation never rejects them; each
    /// starts as an empty string.
    /// </summary>
    public string SignUpFormK { get; set; } = string.Empty;
    public string MarketingEventK { get; set; } = string.Empty;
    public string Reference { get; set; } = string.Empty;
    public SignupFormLocation SignupLocation { get; set; }
    public string County { get; set; } = string.Empty;
    public string be1f891e6a0 { get; set; } = string.Empty;

    [Required(ErrorMessage = "Please tell us your first name.")]
    [Display(Name = "First Name")]
    [StringLength(100)]
    public string FirstName { get; set; } = string.Empty;

    [Required(ErrorMessage = "Please tell us your last name.")]
    [Display(Name = "Last Name")]
    [StringLength(100)]
    public string LastName { get; set; } = string.Empty;

    /// <summary>
    /// The value must be present, pass the EmailAddress format check and be 6 to 100 characters
    /// long. The empty default fails Required.
    /// </summary>
    [Required(ErrorMessage = "Please tell us where to send email notices.")]
    [Display(Name = "Email")]
    [EmailAddress]
    [StringLength(100, MinimumLength=6)]
    public string EmailAddress { get; set; } = string.Empty;

    /// <summary>
    /// Required, but the default is Home, so a form that never touches this field still validates;
    /// clearing it makes validation fail.
    /// </summary>
    [Required]
    [StringLength(20)]
    [Display(Name = "Email Type")]
    public string EmailType { get; set; } = "Home";

    [Display(Name = "Phone")]
    [Phone]
    [StringLength(30)]
    public string PhoneNumber { get; set; } = string.Empty;

    [StringLength(20)]
    [Display(Name = "Phone Type")]
    public string PhoneType { get; set; } = "Other";

    [Required]
    [Display(Name = "Residential Address (NOT a P.O. Box)")]
    [StringLength(200)]
    public string VotingAddress { get; set; } = string.Empty;

    [Required]
    [Display(Name = "Address Line 1")]
    [StringLength(150)]
    public string VotingAddress1 { get; set; } = string.Empty;

    [Display(Name = "Address Line 2")]
    [StringLength(150)]
    public string VotingAddress2 { get; set; } = string.Empty;

    [Required]
    [Display(Name = "City")]
    [StringLength(100)]
    public string VotingCity { get; set; } = string.Empty;

    /// <summary>
    /// StringLength(2) rejects anything longer than two characters, such as a spelled-out state
    /// name.
    /// </summary>
    [Required]
    [Display(Name = "State")]
    [StringLength(2)]
    public string VotingState { get; set; } = string.Empty;

    [Required]
    [Display(Name = "Zip Code")]
    [StringLength(50)]
    public string VotingZipCode { get; set; } = string.Empty;

    /// <summary>
    /// None of the mailing address fields is Required, so a form may leave all of them empty.
    /// </summary>
    [Display(Name = "Address Line 1")]
    [StringLength(150)]
    public string MailingAddress1 { get; set; } = string.Empty;

    [Display(Name = "Address Line 2")]
    [StringLength(150)]
    public string MailingAddress2 { get; set; } = string.Empty;

    [Display(Name = "City")]
    [StringLength(100)]
    public string MailingCity { get; set; } = string.Empty;

    [Display(Name = "State")]
    [StringLength(2)]
    public string MailingState { get; set; } = string.Empty;

    [Display(Name = "Zip Code")]
    [StringLength(50)]
    public string MailingZipCode { get; set; } = string.Empty;

    /// <summary>
    /// Required and capped at 2000 characters by MaxLength. Nothing in this class checks the token
    /// beyond its presence and length.
    /// </summary>
    [Required]
    [MaxLength(2000)]
    public string RecaptchaToken { get; set; } = string.Empty;
    /// <summary>
    /// Has no annotations and is not copied by either mapper; it starts as null.
    /// </summary>
    public NormalizedAddressModel? NormalizedAddress { get; set; }
}

public static class SubscribeFormMapper
{
    /// <summary>
    /// Copies field by field, so any property added to the model must also be added here, or it is
    /// dropped from the response.
    /// </summary>
    public static SubscribeFormResponse MapToResponse(SubscribeFormDataModel model)
    {
        return new SubscribeFormResponse()
        {
            SignUpFormK = model.SignUpFormK,
            Reference = model.Reference,
            County = model.County,
            be1f891e6a0 = model.be1f891e6a0,
            FirstName = model.FirstName,
            LastName = model.LastName,
            EmailAddress = model.EmailAddress,
            EmailType = model.EmailType,
            PhoneNumber = model.PhoneNumber,
            PhoneType = model.PhoneType,

            VotingAddress = model.VotingAddress,
            VotingAddress1 = model.VotingAddress1,
            VotingAddress2 = model.VotingAddress2,
            VotingCity = model.VotingCity,
            VotingState = model.VotingState,
            VotingZipCode = model.VotingZipCode,

            MailingAddress1 = model.MailingAddress1,
            MailingAddress2 = model.MailingAddress2,
            MailingCity = model.MailingCity,
            MailingState = model.MailingState,
            MailingZipCode = model.MailingZipCode,

            RecaptchaToken = model.RecaptchaToken
        };
    }

    /// <summary>
    /// Builds the subscriber from the form key, name, email and phone fields only; address, county
    /// and token data are left out.
    /// </summary>
    public static EmailListSubscriberModel MapToEmailListSubscriber(SubscribeFormDataModel model)
    {
        return new EmailListSubscriberModel()
        {
            SignupFormK = model.SignUpFormK,
            FirstName = model.FirstName,
            LastName = model.LastName,
            EmailAddress = model.EmailAddress,
            EmailType = model.EmailType,
            PhoneNumber = model.PhoneNumber,
            PhoneType = model.PhoneType,
        };
    }
}
