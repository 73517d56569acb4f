/*
 * Banner listing the profile sections from a cascading dictionary keyed by section type. Clicking
 * a section calls scrollToTarget with the enum name as the target id, and each item's button
 * variant depends on its HasReturned flag.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using LazyCache;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using MudBlazor;

namespace jaldeRia.Client.Components.CandidateProfile
{
    public partial class CandidateProfileSectionSelectionBanner : IVG_ComponentBase
    {
        /// <summary>
        /// An ancestor must cascade this under the name CandidateProfileSections; the null!
        /// initializer adds no check if none does.
        /// </summary>
        [CascadingParameter(Name = "CandidateProfileSections")]
        private Dictionary<CandidateProfileSectionTypes, CandidateProfileSectionModel> _candidateProfileSections { get; set; } = null!;

        private async Task OnSectionSelectClick(CandidateProfileSectionTypes id)
        {
            // The target is the enum member's name, so the matching element ids must equal those
            // names.
            await JsRuntime.InvokeAsync<string>("scrollToTarget", id.ToString());
        }

        private Variant GetVariant(CandidateProfileSectionModel item)
        {
            // Returned sections get a filled variant, and all others are outlined.
            if (item.HasReturned)
            {
                return Variant.Filled;
            }
            else
            {
                return Variant.Outlined;
            }
        }
    }
}
