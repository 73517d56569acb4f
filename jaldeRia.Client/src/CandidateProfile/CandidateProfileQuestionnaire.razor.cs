/*
 * Renders a candidate's questionnaire section by handing a Fetch component a request, a fetch
 * function and three render fragments for the loaded, loading and empty states. The fetch function
 * takes the Questionnaire entry of the cascaded section dictionary, calls the election API, sets
 * that entry's HasReturned, HasData, HasError and ShowDisclaimer flags, and passes it to OnLoaded.
 * A model is kept only when it has questions and passes the publish check, which also sets
 * _showQuestionnaire. RenderOkView draws nothing until that flag is true, then groups questions by
 * category and renders each answer, annotation and note.
 */
using IVG.Data.Records.VGFinal;
using jaldeRia.Shared.Services.Election;

using IVG.Data.Models;
using IVG.Data.Models.VgFinal;
using IVG.Data.Libs.Extensions;

using jaldeRia.Shared.Utilities;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile;

public class CandidateProfileQuestionnaire : IVG_ComponentBase
{
    /// <summary>
    /// Supplies the text for the section title, back-to-top link, disclaimer banner and the
    /// placeholder shown for unanswered questions.
    /// </summary>
    [CascadingParameter]
    CandidateProfileContent _content { get; set; }

    /// <summary>
    /// When this dictionary is not cascaded, the fetch returns null without calling the API;
    /// otherwise its Questionnaire entry is the model whose flags the fetch updates.
    /// </summary>
    [CascadingParameter(Name = "CandidateProfileSections")]
    Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> _candidateProfileSections { get; set; }

    [Parameter]
    public Action<CandidateProfileSectionModel> OnLoaded { get; set; }

    [Parameter]
    public GetCandidateRequest Request { get; set; } = new GetCandidateRequest();

    /// <summary>
    /// Set to true only inside the fetch, when the response has questions and passes the publish
    /// check; it is not reset to false in this code.
    /// </summary>
    private bool _showQuestionnaire = false;

    /// <summary>
    /// Starts at -1 and becomes 6 on the first real fetch; the guard compares against 6, so
    /// together with _fetchedRequest it records that a fetch already ran.
    /// </summary>
    private int _key = -1;

    /// <summary>
    /// Compared by reference, so a new Request object with equal values still triggers a fresh
    /// fetch.
    /// </summary>
    private GetCandidateRequest _fetchedRequest;

    /// <summary>
    /// Returns false when the model is null or its flag is null.
    /// </summary>
    bool ShowDisclaimer(CandidateProfileQuestionnaireModel candidateQuestionnaire) => candidateQuestionnaire?.ShowSurveyDisclaimer ?? false;

    /// <summary>
    /// The integer passed to each builder call is a sequence number Blazor uses to match frames
    /// between renders, so each value must stay tied to its call site and not be reused by another
    /// call.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Fetch<CandidateProfileQuestionnaireModel, GetCandidateRequest>>(0);
        builder.AddComponentParameter(1, "Args", Request);
        builder.AddComponentParameter(2, "FetchFunc", new Func<GetCandidateRequest, Task<CandidateProfileQuestionnaireModel>>(FetchCandidateQuestionnaire));
        builder.AddAttribute(3, "OkView", new RenderFragment<CandidateProfileQuestionnaireModel>(questionnaire => okBuilder => RenderOkView(okBuilder, questionnaire)));
        builder.AddAttribute(52, "LoadingView", new RenderFragment(RenderLoadingView));
        builder.AddAttribute(63, "EmptyView", new RenderFragment(RenderEmptyView));
        // Keying the Fetch component on Request makes Blazor discard it and build a new one
        // whenever a different Request instance is passed in, rather than updating the existing
        // one.
        builder.SetKey(Request);
        builder.CloseComponent();
    }

    void RenderOkView(RenderTreeBuilder builder, CandidateProfileQuestionnaireModel questionnaire)
    {
        // The Fetch component may hand over a model before the publish check has set the flag, so
        // the section stays hidden until then.
        if (!_showQuestionnaire)
        {
            return;
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "id", CandidateProfileSectionTypes.Questionnaire);
        builder.OpenComponent<CandidateProfileSection>(6);
        builder.AddComponentParameter(7, "Title", _content.Questionnaire);
        builder.AddComponentParameter(8, "BackToTop", _content.BackToTop);
        builder.AddComponentParameter(9, "ShowDisclaimer", ShowDisclaimer(questionnaire));
        builder.AddAttribute(10, "ChildContent", new RenderFragment(sectionBuilder => RenderSectionContent(sectionBuilder, questionnaire)));
        builder.CloseComponent();
        builder.CloseElement();
    }

    void RenderSectionContent(RenderTreeBuilder builder, CandidateProfileQuestionnaireModel questionnaire)
    {
        // Holds the category of the previous question; the starting 0 means no group has been
        // opened yet, so questions whose OriginalCategoryK is 0 get no heading.
        var currentCategoryK = 0;

        builder.OpenComponent<MudStack>(11);
        builder.AddComponentParameter(12, "Spacing", 3);
        builder.AddAttribute(13, "ChildContent", new RenderFragment(stackBuilder =>
        {
            if (ShowDisclaimer(questionnaire))
            {
                stackBuilder.OpenComponent<DisclaimerBanner>(14);
                stackBuilder.AddComponentParameter(15, "Text", _content.DisclaimerOtherInformation);
                stackBuilder.CloseComponent();
            }

            // OrderBy is stable, so questions keep their original order inside a category. With
            // categories 3, 3, 5 this emits heading 3, two questions, a divider, heading 5, one
            // question.
            foreach (var item in questionnaire.CandidateQuestions.OrderBy(x => x.OriginalCategoryK))
            {
                if (currentCategoryK != item.OriginalCategoryK)
                {
                    // No divider before the first group, only between groups.
                    if (currentCategoryK != 0)
                    {
                        stackBuilder.OpenComponent<MudDivider>(16);
                        stackBuilder.AddComponentParameter(17, "Class", "mb-8");
                        stackBuilder.AddComponentParameter(18, "Style", "border-color: #6983a3; width: 60%; margin: auto;");
                        stackBuilder.CloseComponent();
                    }

                    currentCategoryK = item.OriginalCategoryK;

                    stackBuilder.OpenComponent<CandidateProfileHeadingLevel2>(19);
                    stackBuilder.AddComponentParameter(20, "Text", item.Category.Text(AppState.MrCulture));
                    stackBuilder.CloseComponent();
                }

                RenderQuestion(stackBuilder, item);
            }
        }));
        builder.CloseComponent();
    }

    void RenderQuestion(RenderTreeBuilder builder, CandidateQuestionModel item)
    {
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "mb-9");

        builder.OpenComponent<IVG_Text>(23);
        builder.AddComponentParameter(24, "Typo", Typo.body2);
        builder.AddComponentParameter(25, "Align", Align.Center);
        builder.AddComponentParameter(26, "Class", "text-bold");
        builder.AddAttribute(27, "ChildContent", new RenderFragment(questionBuilder => questionBuilder.AddContent(28, item.Question.AsMarkupString())));
        builder.CloseComponent();

        builder.AddMarkupContent(29, "\r\n                                ");

        builder.OpenComponent<MudPaper>(30);
        builder.AddComponentParameter(31, "Elevation", 0);
        builder.AddComponentParameter(32, "Class", "pa-4 mt-4 border-solid border-2 mud-border-primary");
        builder.AddAttribute(33, "ChildContent", new RenderFragment(paperBuilder =>
        {
            paperBuilder.OpenComponent<IVG_Text>(34);
            paperBuilder.AddComponentParameter(35, "Typo", Typo.body1);
            paperBuilder.AddComponentParameter(36, "Align", Align.Center);
            paperBuilder.AddAttribute(37, "ChildContent", new RenderFragment(answerBuilder =>
            {
                // An answer of only whitespace counts as empty and shows the no-answer text
                // instead.
                if (item.Answer.Trim().IsNullOrEmpty())
                {
                    answerBuilder.AddContent(38, _content.CandidateDidNotAnswer);
                    return;
                }

                answerBuilder.AddContent(39, item.Answer.Trim().AsMarkupString());
            }));
            paperBuilder.CloseComponent();

            // The italic annotation line appears only when Annotations is non-empty.
            if (!item.Annotations.IsNullOrEmpty())
            {
                paperBuilder.OpenComponent<IVG_Text>(40);
                paperBuilder.AddComponentParameter(41, "Typo", Typo.body1);
                paperBuilder.AddComponentParameter(42, "Align", Align.Center);
                paperBuilder.AddComponentParameter(43, "Class", "text-italic");
                paperBuilder.AddAttribute(44, "ChildContent", new RenderFragment(annotationBuilder => annotationBuilder.AddContent(45, item.Annotations.Trim().AsMarkupString())));
                paperBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // The notes label is added when the list has any entries, even if every note is empty and
        // none is rendered below.
        if (item.QuestionNotes.Count > 0)
        {
            builder.AddMarkupContent(46, "<br>\r\n                                    ");

            builder.OpenComponent<MudText>(47);
            builder.AddAttribute(48, "ChildContent", new RenderFragment(notesBuilder => notesBuilder.AddMarkupContent(49, "<i>tordeVik Notes:</i>")));
            builder.CloseComponent();

            foreach (var note in item.QuestionNotes)
            {
                // Notes with empty text are skipped.
                if (note.Note.Length > 0)
                {
                    builder.OpenComponent<CandidateProfileNote>(50);
                    builder.AddComponentParameter(51, "PublishedNote", new PublishedNote(note));
                    builder.CloseComponent();
                }
            }
        }

        builder.CloseElement();
    }

    void RenderLoadingView(RenderTreeBuilder builder)
    {
        // Shows an indeterminate progress spinner centred in a 500px-high gray block while the
        // fetch runs.
        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "mud-background-gray");
        builder.OpenComponent<MudStack>(55);
        builder.AddComponentParameter(56, "style", "height: 500px");
        builder.AddComponentParameter(57, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(58, "Justify", Justify.Center);
        builder.AddAttribute(59, "ChildContent", new RenderFragment(stackBuilder =>
        {
            stackBuilder.OpenComponent<MudProgressCircular>(60);
            stackBuilder.AddComponentParameter(61, "Color", Color.Primary);
            stackBuilder.AddComponentParameter(62, "Indeterminate", true);
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    void RenderEmptyView(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DefaultEmptyView>(64);
        builder.AddComponentParameter(65, "Text", "");
        builder.CloseComponent();
    }

    async Task<CandidateProfileQuestionnaireModel> FetchCandidateQuestionnaire(GetCandidateRequest request)
    {
        // Without the section dictionary no flags can be set, so nothing is fetched and OnLoaded
        // is not called.
        if (_candidateProfileSections == default)
        {
            return null;
        }

        // If this Component is rebuilt with the same parameters, then don't refresh data.
        if (_key == 6 && ReferenceEquals(request, _fetchedRequest))
        {
            return null;
        }

        // Recorded before the API call, so a repeat render with the same request object returns
        // null even if this call is still running or failed.
        _key = 6;
        _fetchedRequest = request;

        var response = default(CandidateProfileQuestionnaireModel);
        // The indexer throws if there is no Questionnaire entry, and this lookup is outside the
        // try, so that exception escapes unlogged.
        var section = _candidateProfileSections[CandidateProfileSectionTypes.Questionnaire];

        // Set before the call, so the section counts as returned even when the API throws.
        section.HasReturned = true;

        try
        {
            // Only the first model of the returned collection is used.
            response = (await ApiElectionService.GetCandidateQuestionnaireAsync(request)).FirstOrDefault();

            if (response != default)
            {
                // ElecK 10001 shows the section on its own; ElecK 500 needs RaceIsReadyToPublish
                // true and ElectionPublishType 30, so with type 20 it is hidden.
                var showSection = (response.ElecK > 10000)
                    || (response.RaceIsReadyToPublish == true && response.ElectionPublishType == 30);

                // If the questionnaire doesn't need to be shown, clear the data.
                if (response.CandidateQuestions?.Any() == true && showSection)
                {
                    _showQuestionnaire = showSection;
                    section.HasData = true;
                    section.ShowDisclaimer = ShowDisclaimer(response);
                }
                else
                {
                    // A model with no questions or failing the check is replaced with null,
                    // leaving HasData and _showQuestionnaire unchanged.
                    response = default;
                }
            }
        }
        catch (Exception exception)
        {
            // The error is logged and flagged on the section instead of rethrown; response stays
            // null.
            Logger.LogError(exception, "Exception fetching the Questionnaire.");
            section.HasError = true;
        }

        OnLoaded?.Invoke(section);
        
        // Null here means no data, an error or a hidden section; a model is returned only after
        // the flags above were set.
        return response;
    }
}
