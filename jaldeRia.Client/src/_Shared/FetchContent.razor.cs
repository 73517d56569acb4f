/*
 * Declares the parameters of a generic content-fetching component: a required template that
 * receives a TReturnType value, optional fragments for error, loading and empty states, and a
 * ContentRequest keyed by the current culture and ComponentK.
 */
using Microsoft.AspNetCore.Components;
using jaldeRia.Shared.Services.Content;
using jaldeRia.Client.Components._Shared.BaseClasses;

namespace jaldeRia.Client.Components._Shared
{
    public partial class FetchContent<TReturnType> : IVG_ComponentBase
    {
        [Parameter] public required RenderFragment<TReturnType> OkView { get; set; }
        [Parameter] public RenderFragment? ErrorView { get; set; }
        [Parameter] public RenderFragment? LoadingView { get; set; }
        [Parameter] public RenderFragment? EmptyView { get; set; }
        [Parameter] public string ContainerClass { get; set; } = "";
        [Parameter] public bool ShowRefresh { get; set; }
        [Parameter] public required string ComponentK { get; set; }
        [Parameter] public bool LazyLoad { get; set; }

        /// <summary>
        /// Expression-bodied, so every read builds a new request from the current
        /// AppState.MrCulture and ComponentK rather than caching values from the first render.
        /// </summary>
        private ContentRequest _contentRequest => new() { CultureInfoK = AppState.MrCulture, ComponentK = ComponentK };
    }
}
