/*
 * Picks which language version of a FAQ entry the popup shows, matching the app culture
 * case-insensitively and falling back to en-us. The choice is redone only when a different entry
 * arrives.
 */
using IVG.Data.Models.VG;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.FAQ;

public partial class FaqAnswerPopup
{
	private QuestionAnswerLanguageModel? _currentLanguage = null;
	private int _key = -1; // see https://github.com/dotnet/aspnetcore/issues/29521
	
	[SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
	[Parameter, EditorRequired]
	public required FaqPageContents Contents { get; set; }

	[SuppressMessage("Usage", "AV1735:If possible make 'required' properties init-only", Justification = "Needed serially.")]
	[Parameter, EditorRequired]
	public required QuestionAnswerModel FAQ { get; set; }

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// A repeat call for the same entry key returns early, so parameter updates do not re-pick
		// the language. Starting _key at -1 makes the first call resolve unless QAK is -1.
		if (_key == FAQ.QAK)
		{
			return;
		}

		_key = FAQ.QAK;
		_currentLanguage = FAQ.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == AppState.MrCulture.ToLower());
		// If neither the app culture nor en-us matches, _currentLanguage stays null.
		if (_currentLanguage is null)
		{
			_currentLanguage = FAQ.Languages.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-us");
		}
	}
}
