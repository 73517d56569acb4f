/*
 * Renders a row of three external social links, each an anchor that wraps a MudIcon drawn from
 * inline SVG markup. The link targets come from three dictionaries keyed by lowercased culture
 * name. The culture is read from AppState.MrCulture each time the row's content renders. Each link
 * is emitted by the shared AddLink helper inside its own region, so the helper's fixed sequence
 * numbers do not collide between calls.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Layout.Footer;

/// <summary>
/// Provides social media navigation links.
/// </summary>
public class SocialMediaLinks : IVG_ComponentBase
{
    /// <summary>
    /// SVG markup handed to MudIcon as its Icon value. Unlike the other two icons it is drawn with
    /// a stroke and no fill, and the stroke is currentColor, so it takes the link's text color.
    /// </summary>
    private const string FacebookIcon = """
        <svg viewBox="0 0 24 24"
             xmlns="http://www.w3.org/2000/svg"
             fill="none"
             stroke-width="1.3"
             stroke="currentColor"
             stroke-linecap="round"
             stroke-linejoin="round"
        >
            <g id="Facebook">
                <g>
                    <path
                        d="M21,1.5H3A1.5,1.5,0,0,0,1.5,3V21A1.5,1.5,0,0,0,3,22.5h8.5v-8h-2v-3h2v-2a4,4,0,0,1,4-4h3v3h-3a1,1,0,0,0-1,1v2h4l-.5,3H14.5v8H21A1.5,1.5,0,0,0,22.5,21V3A1.5,1.5,0,0,0,21,1.5Z"
                    />
                </g>
            </g>
        </svg>
        """;

    /// <summary>
    /// Filled with currentColor, so it follows the text color of the enclosing anchor, as the
    /// Instagram icon does.
    /// </summary>
    private const string XIcon = """
        <svg viewBox="0 0 28 28"
             fill="currentColor"
             xmlns="http://www.w3.org/2000/svg">
            <path d="M12.2954 16.8372C11.8633 17.3399 11.4377 17.835 11.0122 18.3305C9.1602 20.4871 7.30829 22.6437 5.45645 24.8004C4.76869 25.6014 4.08022 26.4016 3.39103 27.2011C3.34624 27.2529 3.26974 27.3083 3.20745 27.309C2.4928 27.3163 1.77802 27.3134 1.06323 27.3126C1.04235 27.3097 1.02176 27.305 1.00171 27.2985C1.0215 27.2659 1.04302 27.2344 1.06616 27.2042C3.83855 23.9751 6.6112 20.7464 9.38411 17.5178C9.97523 16.8295 10.564 16.1392 11.1601 15.4552C11.2433 15.3596 11.2538 15.2982 11.1806 15.1916C8.81368 11.7461 6.44862 8.29934 4.08547 4.85125C3.08991 3.39992 2.0938 1.94894 1.09714 0.498316C1.06369 0.449535 1.03255 0.399235 0.988281 0.330672C1.04641 0.326477 1.08701 0.320995 1.12759 0.320995C3.64568 0.320378 6.16377 0.319277 8.68186 0.317692C8.72736 0.314005 8.77297 0.323152 8.81354 0.344096C8.85411 0.365041 8.88801 0.396945 8.91139 0.436192C10.2373 2.37467 11.565 4.31198 12.8943 6.24812C13.7871 7.54991 14.68 8.85155 15.573 10.153C15.5883 10.1755 15.606 10.1963 15.6356 10.2351C15.8375 10.0016 16.0343 9.77528 16.2297 9.54766C18.6866 6.6856 21.1435 3.82344 23.6002 0.961187C23.7577 0.777657 23.9133 0.592178 24.0764 0.413767C24.1163 0.370139 24.1825 0.324595 24.237 0.324265C24.9572 0.318914 25.6774 0.321391 26.3977 0.322646C26.4184 0.327022 26.4386 0.333898 26.4577 0.343123C26.1338 0.721016 25.8172 1.09092 25.5 1.46039C23.8203 3.41703 22.1406 5.37357 20.4607 7.33001C19.2461 8.74413 18.0299 10.1569 16.8122 11.5683C16.6954 11.7033 16.6872 11.7905 16.7901 11.9397C18.4015 14.276 20.0089 16.615 21.6123 18.9567C23.0529 21.0567 24.4928 23.1571 25.9319 25.2581C26.3517 25.8705 26.7718 26.4826 27.1921 27.0947C27.235 27.1572 27.2773 27.22 27.3335 27.3025C27.2654 27.3072 27.2196 27.3132 27.1738 27.3132C24.6613 27.3137 22.1487 27.3146 19.6361 27.3161C19.5908 27.3198 19.5454 27.3106 19.5051 27.2897C19.4648 27.2687 19.4312 27.2368 19.4082 27.1976C17.9705 25.0958 16.5311 22.9951 15.0898 20.8956C14.1817 19.5711 13.2736 18.2466 12.3655 16.9221C12.3473 16.8958 12.3245 16.8724 12.2954 16.8372ZM4.15065 2.08255C4.20452 2.16231 4.24051 2.21716 4.27805 2.2708C5.65616 4.2462 7.03438 6.22153 8.41271 8.1968C10.6283 11.3715 12.844 14.5462 15.0598 17.7208C16.8727 20.3179 18.6851 22.9155 20.4969 25.5135C20.557 25.5996 20.6149 25.6372 20.7219 25.6368C21.8105 25.6328 22.8988 25.6346 23.9873 25.634C24.032 25.634 24.0767 25.6262 24.1379 25.6208C24.1065 25.5707 24.0904 25.5423 24.0719 25.5157C22.8797 23.8061 21.6874 22.0966 20.4949 20.3873C18.4742 17.4925 16.4531 14.5979 14.4317 11.7035C12.2189 8.53336 10.0074 5.36242 7.79715 2.19068C7.77381 2.15169 7.74002 2.12004 7.69962 2.09931C7.65922 2.07858 7.61382 2.0696 7.56858 2.0734C6.47997 2.0767 5.39166 2.07511 4.30322 2.07525C4.26103 2.07508 4.21884 2.07914 4.15065 2.08255Z"/>
        </svg>
        """;

    /// <summary>
    /// The view box starts 7 units down, which shifts the drawing upward within the icon area.
    /// </summary>
    private const string InstagramIcon = """
        <svg viewBox="0 7 128 128"
             xmlns="http://www.w3.org/2000/svg"
             fill="currentColor">
            <path
                d="M83,23a22,22,0,0,1,22,22V83a22,22,0,0,1-22,22H45A22,22,0,0,1,23,83V45A22,22,0,0,1,45,23H83m0-8H45A30.09,30.09,0,0,0,15,45V83a30.09,30.09,0,0,0,30,30H83a30.09,30.09,0,0,0,30-30V45A30.09,30.09,0,0,0,83,15Z" />
            <path d="M90.14,32a5.73,5.73,0,1,0,5.73,5.73A5.73,5.73,0,0,0,90.14,32Z" />
            <path
                d="M64.27,46.47A17.68,17.68,0,1,1,46.6,64.14,17.7,17.7,0,0,1,64.27,46.47m0-8A25.68,25.68,0,1,0,90,64.14,25.68,25.68,0,0,0,64.27,38.47Z" />
        </svg>
        """;

    /// <summary>
    /// Keys are lowercased when the dictionary is built, giving 'en-us' and 'es-us', to match the
    /// lowercased culture used for lookup. Only these two cultures have entries, and the X and
    /// Instagram tables hold the same two keys.
    /// </summary>
    private Dictionary<string, string> _facebookUrls = new()
    {
        { "en-US".ToLower(), @"https://www.facebook.com/ExampleGuide" },
        { "es-US".ToLower(), @"https://www.facebook.com/people/ExampleGuide-Espanol/100000000000000/" }
    };
    private Dictionary<string, string> _xUrls = new()
    {
        { "en-US".ToLower(), @"https://x.com/ExampleGuide" },
        { "es-US".ToLower(), @"https://x.com/ExampleGuide_ES" }
    };
    private Dictionary<string, string> _instagramUrls = new()
    {
        { "en-US".ToLower(), @"https://www.instagram.com/ExampleGuide" },
        { "es-US".ToLower(), @"https://www.instagram.com/exampleguide_espanol/" }
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudStack>(0);
        builder.AddComponentParameter(1, "Row", true);
        builder.AddComponentParameter(2, "Spacing", 4);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            // The indexers below throw KeyNotFoundException for any culture other than en-us or
            // es-us, so a new culture needs an entry in all three dictionaries. A null MrCulture
            // throws here at ToLower. For example, 'es-US' lowercases to 'es-us' and picks the
            // second entry in each table.
            string culture = AppState.MrCulture.ToLower();

            // Regions 4, 5 and 6 give each AddLink call its own sequence-number scope, because
            // every call reuses the numbers 0 to 8. Without them the diff would see repeated
            // sequence numbers in one frame list.
            content.OpenRegion(4);
            // Each icon gets its own size style: 40 by 40 here, 36 by 40 for X and 45 by 45 for
            // Instagram.
            AddLink(content, _facebookUrls[culture], FacebookIcon, "width: 40px; height: 40px");
            content.CloseRegion();

            content.OpenRegion(5);
            AddLink(content, _xUrls[culture], XIcon, "width: 36px; height: 40px");
            content.CloseRegion();

            content.OpenRegion(6);
            AddLink(content, _instagramUrls[culture], InstagramIcon, "width: 45px; height: 45px");
            content.CloseRegion();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders a single external link with its icon.
    /// </summary>
    private static void AddLink(RenderTreeBuilder builder, string href, string icon, string style)
    {
        // Builds an anchor that opens in a new tab. The rel value keeps the opened page from
        // reaching this window through window.opener and leaves out the referrer.
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", href);
        builder.AddAttribute(2, "class", "color-white");
        builder.AddAttribute(3, "target", "_blank");
        builder.AddAttribute(4, "rel", "noopener noreferrer");
        // The icon is a child of the anchor, so any text color the anchor's class gives it reaches
        // the SVGs that paint with currentColor.
        builder.OpenComponent<MudIcon>(5);
        builder.AddComponentParameter(6, "Icon", icon);
        builder.AddComponentParameter(7, "Size", Size.Large);
        builder.AddComponentParameter(8, "Style", style);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
