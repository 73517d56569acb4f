/*
 * Shows the supported cultures in a dense outlined drop-down and switches the app language when
 * one is picked. At initialization it chooses which culture to show from the app state. Each
 * selection hands the chosen culture's key to AppStateProvider.SwitchLanguage.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using IVG.Data.Models.VG;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Layout
{
    public class LanguageSelector : IVG_ComponentBase
    {
        /// <summary>
        /// The culture shown as selected; it stays null until OnInitializedAsync assigns it.
        /// </summary>
        private CultureInfoModel _selectedCulture;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudSelect<CultureInfoModel>>(0);
            builder.AddComponentParameter(1, "Value", _selectedCulture);
            builder.AddComponentParameter(2, "Variant", Variant.Outlined);
            builder.AddComponentParameter(3, "Dense", true);
            builder.AddComponentParameter(4, "Margin", Margin.Dense);
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<CultureInfoModel>(this, OnLanguageChange));
            builder.AddComponentParameter(6, "Class", "language-select");
            builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(items =>
            {
                // Adds one item per entry of AppStateProvider.SupportedCultures, labeled with its
                // Text and carrying the model itself as its value.
                foreach (var item in AppStateProvider.SupportedCultures)
                {
                    items.OpenComponent<MudSelectItem<CultureInfoModel>>(8);
                    items.AddComponentParameter(9, "Class", "language-select-item");
                    items.AddComponentParameter(10, "Value", item);
                    items.AddComponentParameter(11, "ChildContent", (RenderFragment)(text => text.AddContent(12, item.Text)));
                    items.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            Logger.LogEntryExit(this);

            // The fallback chain compares keys without regard to case. It first takes the
            // supported culture whose key matches AppState.MrCulture, so "DE-de" finds "de-DE". If
            // there is none, it takes the supported en-US entry. If even that is absent, it uses a
            // new English model built here.
            _selectedCulture =
                AppStateProvider.SupportedCultures.FirstOrDefault(x => x.CultureInfoK.ToLower() == AppState.MrCulture.ToLower())??
                AppStateProvider.SupportedCultures.FirstOrDefault(x => x.CultureInfoK.ToLower() == "en-US".ToLower())??
                new CultureInfoModel
                {
                    CultureInfoK = "en-US",
                    Text = "English",
                    TwoLetterAbbreviation = "en"
                };
        }

        /// <summary>
        /// Only the key is passed on, not the model.
        /// </summary>
        private void OnLanguageChange(CultureInfoModel value)
        {
            AppStateProvider.SwitchLanguage(value.CultureInfoK);
        }
    }

}
