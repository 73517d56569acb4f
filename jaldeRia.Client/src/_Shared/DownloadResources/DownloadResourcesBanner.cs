/*
 * Shows a heading and a centered grid of download cards, each linking to a PDF brochure.
 * FetchContent loads DownloadResourcesContent by its Id. The OkView fragment places the heading
 * from Title, then three cards that Card builds by pairing fetched labels with URL properties.
 * Each URL is recomputed on every render from AppState: SitePrefix goes in front of the document
 * host and the language suffix goes before the .pdf extension.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.DownloadResources;

public class DownloadResourcesBanner : IVG_ComponentBase
{
    /// <summary>
    /// Yields "_ES" when the voter's culture equals es-us ignoring case. It yields an empty suffix
    /// when there is no voter, no culture or any other culture; e.g. "ES-US" turns the seven-duties
    /// link into 7_Duties_Booklet_ES.pdf.
    /// </summary>
    private string _languageSuffice => (AppState.Voter?.mrCulture ?? "").ToLower() == "es-us" ? "_ES" : "";
	/// <summary>
	/// SitePrefix is inserted directly before the host name with no separator added, so any
	/// separator must be part of SitePrefix itself.
	/// </summary>
	private string _partyPlatformCompare => $"https://{AppState.SitePrefix}docs.tordevik.example/Brochures/platform-compare{_languageSuffice}.pdf";
	private string _schoolBoardUrl => $"https://{AppState.SitePrefix}docs.tordevik.example/Brochures/PRIVEMEX_SchoolBoard_Booklet_WEB-2022{_languageSuffice}.pdf";
	private string _sevenDutiesUrl => $"https://{AppState.SitePrefix}docs.tordevik.example/Brochures/7_Duties_Booklet{_languageSuffice}.pdf";
	private string _votingBiblicallyUrl => $"https://{AppState.SitePrefix}docs.tordevik.example/Brochures/VotingBiblically_Digital{_languageSuffice}.pdf";
	
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The generic argument and the Id passed as ComponentK name the same content type, so the
        // context below is a DownloadResourcesContent.
        __builder.OpenComponent<FetchContent<DownloadResourcesContent>>(0);
        __builder.AddComponentParameter(1, "ComponentK", DownloadResourcesContent.Id);
        __builder.AddComponentParameter(2, "OkView", (RenderFragment<DownloadResourcesContent>)(context => okView =>
        {
            okView.OpenComponent<MudStack>(0);
            okView.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
            okView.AddComponentParameter(2, "Spacing", 8);
            okView.AddComponentParameter(3, "Class", "px-4");
            okView.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<PageHeadingBanner>(0);
                stack.AddComponentParameter(1, "Title", context.Title);
                stack.AddComponentParameter(2, "TitleTypography", Typo.h4);
                stack.CloseComponent();

                stack.OpenComponent<MudGrid>(3);
                stack.AddComponentParameter(4, "Justify", Justify.Center);
                stack.AddComponentParameter(5, "Spacing", 6);
                stack.AddComponentParameter(6, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(0);
                    // Card order here sets the display order: party platform, voting biblically,
                    // then school board.
                    grid.AddComponentParameter(1, "ChildContent", Card(context.PartyPlatform, _partyPlatformCompare));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(2);
                    grid.AddComponentParameter(3, "ChildContent", Card(context.VotingBiblically, _votingBiblicallyUrl));
                    grid.CloseComponent();

                    grid.OpenComponent<MudItem>(4);
                    grid.AddComponentParameter(5, "ChildContent", Card(context.SchoolBoardEbookTitle, _schoolBoardUrl));
                    grid.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            okView.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Returns a fragment that captures text and url and renders one DownloadResourcesCard with
    /// them; being static, it reads no component state.
    /// </summary>
    private static RenderFragment Card(string text, string url) => item =>
    {
        item.OpenComponent<DownloadResourcesCard>(0);
        item.AddComponentParameter(1, "Text", text);
        item.AddComponentParameter(2, "Url", url);
        item.CloseComponent();
    };
}
