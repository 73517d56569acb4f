// Stand-in for the maker's data library (IVG.Data): frequently asked question models of the working (VG) data.

namespace IVG.Data.Models.VG;

/// <summary>
/// A frequently asked question with its answer in each culture.
/// </summary>
public class QuestionAnswerModel
{
    public int QAK { get; set; }

    public List<QuestionAnswerLanguageModel> Languages { get; set; } = new();

    /// <summary>
    /// The question in the given culture, or in English when it has no text in that culture.
    /// </summary>
    public string Question(string? cultureInfoK) =>
        LanguageRows.For(Languages, cultureInfoK, x => x.CultureInfoK)?.TranslationQuestionData?.Value ?? string.Empty;

    /// <summary>
    /// The answer in the given culture, or in English when it has no text in that culture.
    /// </summary>
    public string Answer(string? cultureInfoK) =>
        LanguageRows.For(Languages, cultureInfoK, x => x.CultureInfoK)?.TranslationAnswerData?.Value ?? string.Empty;
}

/// <summary>
/// A question's texts in one culture.
/// </summary>
public class QuestionAnswerLanguageModel
{
    public string CultureInfoK { get; set; } = string.Empty;

    public TranslationDataModel TranslationQuestionData { get; set; } = new();

    public TranslationDataModel TranslationAnswerData { get; set; } = new();
}

/// <summary>
/// A tag questions are filtered by, with its English and Spanish text and its icon.
/// </summary>
public class QuestionAnswerTagModel
{
    public int QuestionAnswerTagK { get; set; }

    public string EnglishText { get; set; } = string.Empty;

    public string SpanishText { get; set; } = string.Empty;

    /// <summary>
    /// The tag's icon, an SVG in base 64.
    /// </summary>
    public string? IconURL { get; set; }
}
