using MudBlazor;
using const_Colors = jaldeRia.Client.Const.Color;

namespace jaldeRia.Client.Config;

/// <summary>
/// Represents the MudBlazor theme applied to the tordeVik application for both client and server.
/// </summary>
public static class IVG_Theme
{
    #region FIELDS

    /// <summary>
    /// MudTheme found and used in various startup configurations.
    /// </summary>

    // https://www.mudblazor.com/customization/default

    public static readonly MudTheme Theme = new()
    {
        Typography = new Typography
        {
            Default = new Default
            {
                FontFamily = new[] { "Silka", "Helvetica", "Arial", "sans-serif" },
                FontSize = "1.25rem", // Min 1.25rem
                FontWeight = 400
            },
            // https://www.mudblazor.com/customization/colors
            Button = new Button
            {
                TextTransform = "none",
                FontSize = "1rem",
            },
        },
        PaletteLight = new PaletteLight()
        {
            // Branding Colors.
            Primary = const_Colors.Primary,
            Secondary = const_Colors.Secondary,
            SecondaryContrastText = const_Colors.Primary800,
            Warning = const_Colors.Warning,
            WarningContrastText = const_Colors.Black,
            Error = const_Colors.Danger,
            Success = const_Colors.Success,

            // Text and Foreground Colors.
            TextPrimary = const_Colors.TextPrimary,

            // Background Colors.
            BackgroundGray = const_Colors.BackgroundGrey,

            // AppBar Colors.
            AppbarBackground = const_Colors.Primary,
            AppbarText = const_Colors.White,
        },
        // https://www.mudblazor.com/customization/layout-properties#appbar-height
        LayoutProperties = new()
        {
            AppbarHeight = "115px",
        }
    };

    #endregion FIELDS
}
