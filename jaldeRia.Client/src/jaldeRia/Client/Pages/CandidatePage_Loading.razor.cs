using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Pages
{
    /// <summary>
    /// Shown if the candidate profile navigated to is being downloaded from the API.
    /// </summary>
    public partial class CandidatePage_Loading: ComponentBase
    {
        /// <summary>
        /// When unset, the markup's GetValueOrDefault passes 0 to GetPhotoUrl.
        /// </summary>
        [Parameter]
        public int? CanK {  get; set; }
    }
}
