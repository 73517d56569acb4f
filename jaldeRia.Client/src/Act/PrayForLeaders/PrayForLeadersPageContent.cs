/*
 * Holds the text for a prayer-for-leaders signup page as one IContents object. It covers hero and
 * page headings, a blurb and an office for each weekday from Monday to Friday, and the signup
 * form's prompts and required-field errors. It also covers result messages, address and email
 * validation texts, and SEO fields. Every property is required, so an object initializer must
 * assign all of them.
 */
using jaldeRia.Shared.Services.Content;

namespace jaldeRia.Client.Components.Act.PrayForLeaders;

public class PrayForLeadersPageContent : IContents
{
    /// <summary>
    /// Id repeats the class name as a string constant, readable without an instance.
    /// </summary>
    public const string Id = "PrayForLeadersPageContent";

    /// <summary>
    /// HeroTitle, HeroBlurb, Title, Subtitle and AdditionalInformationPrompt have setters and can
    /// change after creation; every other property is init-only.
    /// </summary>
    public required string HeroTitle { get; set; }

    public required string HeroBlurb { get; set; }

    public required string Title { get; set; }

    public required string Subtitle { get; set; }

    public required string Blurb { get; init; }

    public required string Monday { get; init; }

    public required string Tuesday { get; init; }

    public required string Wednesday { get; init; }

    public required string Thursday { get; init; }

    public required string Friday { get; init; }

    /// <summary>
    /// Each weekday has a matching office field, so MondayOffice pairs with Monday and so on
    /// through Friday.
    /// </summary>
    public required string MondayOffice { get; init; }

    public required string TuesdayOffice { get; init; }

    public required string WednesdayOffice { get; init; }

    public required string ThursdayOffice { get; init; }

    public required string FridayOffice { get; init; }

    public required string ExampleCaption { get; init; }

    public required string LinkToPartner { get; init; }

    public required string FormTitle { get; init; }

    public required string FormBlurb { get; init; }

    public required string FirstNamePrompt { get; init; }
    public required string FirstNameRequiredError { get; init; }

    public required string LastNamePrompt { get; init; }

    public required string LastNameRequiredError { get; init; }

    public required string AddressPrompt { get; init; }

    public required string AddressRequiredError { get; init; }

    public required string StreetAddressPrompt { get; init; }

    public required string CityPrompt { get; init; }

    public required string StatePrompt { get; init; }

    public required string ZipPrompt { get; init; }

    public required string EmailAddressPrompt { get; init; }

    public required string EmailAddressRequiredError { get; init; }

    public required string HowDidYouHear { get; init; }

    public required string AdditionalInformationPrompt { get; set; }

    public required string ButtonText { get; init; }

    public required string ScriptureText { get; init; }

    public required string ScritureReference { get; init; }

    public required string SuccessMessage { get; init; }

    public required string WarningMessage { get; init; }

    public required string ErrorMessage { get; init; }

    /// <summary>
    /// Because the property is required, every object initializer must assign it and so replaces
    /// this default. The default text remains only when an instance is built by a path that does
    /// not enforce required members. The same holds for the three email texts below.
    /// </summary>
    public required string InvalidVotingAddressText { get; init; } =
        "Please ensure your address matches the address on your voter registration card.";

    public required string InvalidEmailAddressText { get; init; } = "Email address is not formatted correctly.";

    public required string NotFoundEmailAddressText { get; init; } =
        "This email address is not valid, please enter a valid email address.";

    /// <summary>
    /// The braces are literal tokens, not interpolation, so {Email} and {Sugg} stay in the text
    /// until some caller replaces them.
    /// </summary>
    public required string NotFoundWithSuggestionEmailAddressText { get; init; } =
        "The email address {Email} is not valid. Do you mean {Sugg} instead?";

    public required string SeoTitle { get; init; }
    public required string SeoKeywords { get; init; }
    public required string SeoDescription { get; init; }
}
