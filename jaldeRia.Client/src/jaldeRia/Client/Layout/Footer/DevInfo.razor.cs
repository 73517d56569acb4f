/*
 * Renders a footer row whose right-hand grey text shows the web build version from
 * AppState.HealthInfo.WebStatus. When the database status is not flagged as production, a red line
 * comes first, made of the database name, its health and the Redis instance name, all read from
 * the same health info on each render. OnSwitchLanguageClick flips the culture between two fixed
 * values through AppStateProvider.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using MudBlazor;

namespace jaldeRia.Client.Layout.Footer;

public class DevInfo
    : IVG_ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<MudBlazor.MudStack>(0);
        __builder.AddComponentParameter(1, "Row", (object)(true));
        __builder.AddComponentParameter(2, "AlignItems", (object)(System.Nullable<MudBlazor.AlignItems>)(new System.Nullable<MudBlazor.AlignItems>(MudBlazor.AlignItems.Center)));
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // Three negations reduce to one, so this block renders only when DbStatus.IsProduction
            // is false.
            if(!!!AppState.HealthInfo.DbStatus.IsProduction)
            {
                __builder2.OpenComponent<MudBlazor.MudText>(4);
                __builder2.AddComponentParameter(5, "Typo", (object)(MudBlazor.Typo)(MudBlazor.Typo.subtitle2));
                __builder2.AddComponentParameter(6, "Class", (object)("color-red"));
                // Output reads like "Name: Health : RedisInstance", with the two separators
                // written as literal text between the values.
                __builder2.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddContent(8, AppState.HealthInfo.DbStatus.Name);
                    __builder3.AddContent(9, ": ");
                    __builder3.AddContent(10, AppState.HealthInfo.DbStatus.Health.ToString());
                    __builder3.AddContent(11, " : ");
                    __builder3.AddContent(12, AppState.HealthInfo.RedisInstanceName);
                }
                ));
                __builder2.CloseComponent();
            }
            __builder2.OpenComponent<MudBlazor.MudText>(13);
            __builder2.AddComponentParameter(14, "Align", (object)(MudBlazor.Align)(MudBlazor.Align.End));
            __builder2.AddComponentParameter(15, "Typo", (object)(MudBlazor.Typo)(MudBlazor.Typo.subtitle2));
            __builder2.AddComponentParameter(16, "Class", (object)("color-grey"));
            __builder2.AddAttribute(17, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.AddMarkupContent(18, "\r\n        Version: ");
                __builder3.AddContent(19, AppState.HealthInfo.WebStatus.Version);
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }

    private void OnSwitchLanguageClick()
    {
        string currentCulture = AppState.MrCulture;
        // Only an exact, case-sensitive "en-US" switches to "es-US". Any other value, such as
        // "es-US", "fr-FR" or an empty string, switches to "en-US".
        var newLanguage = currentCulture == "en-US" ? "es-US" : "en-US";
        AppStateProvider.SwitchLanguage(newLanguage);
    }
}
