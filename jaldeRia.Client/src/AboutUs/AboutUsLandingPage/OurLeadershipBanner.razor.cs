/*
 * Renders the leadership section of the about page: a heading banner, a two-column grid holding
 * two profile pairs (leadership and founders), and a centred attribution line beneath them. Every
 * piece of text comes from the cascaded AboutUsPageContents object, and both profile lists are
 * rebuilt from it each time they are read. An ancestor must cascade that object before the first
 * render, because the render method and both list properties read it directly.
 */
using jaldeRia.Client.Components._Shared;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Client.Components.AboutUs.AboutUsLandingPage;
public class OurLeadershipBanner : ComponentBase {

  /// <summary>
  /// Each integer passed to the builder is a sequence number that Blazor uses to match frames
  /// between renders, so it must stay fixed for its position and increase through the method,
  /// including inside the nested ChildContent lambdas.
  /// </summary>
  protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
    __builder.OpenComponent<jaldeRia.Client.Components._Shared.PageHeadingBanner>(0);
    // TypeCheck<T> makes a value of the wrong type fail at compile time; the value is then boxed
    // to object for AddComponentParameter.
    __builder.AddComponentParameter(1, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_content.LeadershipHeading));
    __builder.AddComponentParameter(2, "Description", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_content.LeadershipText));
    __builder.AddComponentParameter(3, "DescriptionMaxWidth", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.MaxWidth>(MudBlazor.MaxWidth.ExtraExtraLarge));
    __builder.CloseComponent();
    // Raw markup between the banner and the grid; the br element adds the vertical gap.
    __builder.AddMarkupContent(4, "\r\n\r\n<br>\r\n\r\n");
    __builder.OpenComponent<MudBlazor.MudContainer>(5);
    __builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
      __builder2.OpenComponent<MudBlazor.MudGrid>(7);
      __builder2.AddComponentParameter(8, "Class", (object)"mb-0");
      __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
        __builder3.OpenComponent<MudBlazor.MudItem>(10);
        // In MudBlazor's 12-column grid, xs=12 makes each pair full width on narrow screens so
        // they stack, and lg=6 puts them side by side on large screens.
        __builder3.AddComponentParameter(11, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
        __builder3.AddComponentParameter(12, "lg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(6));
        __builder3.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
          __builder4.OpenComponent<jaldeRia.Client.Components.AboutUs.AboutUsLandingPage.LeadershipProfilePair>(14);
          __builder4.AddComponentParameter(15, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(MudBlazor.Color.Warning));
          // LeadershipProfiles is a computed property, so every render passes a new list instance
          // to the child.
          __builder4.AddComponentParameter(16, "Profiles", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<jaldeRia.Client.Components.AboutUs.AboutUsLandingPage.LeadershipProfile.ProfileInfo>>(LeadershipProfiles));
          __builder4.AddComponentParameter(17, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_content.Leadership));
          __builder4.AddComponentParameter(18, "ReadBioText", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_content.ReadBio));
          __builder4.CloseComponent();
        }));
        __builder3.CloseComponent();
        __builder3.AddMarkupContent(19, "\r\n        ");
        __builder3.OpenComponent<MudBlazor.MudItem>(20);
        __builder3.AddComponentParameter(21, "xs", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(12));
        __builder3.AddComponentParameter(22, "lg", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(6));
        __builder3.AddAttribute(23, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
          __builder4.OpenComponent<jaldeRia.Client.Components.AboutUs.AboutUsLandingPage.LeadershipProfilePair>(24);
          // Tertiary colours the founders column, while the leadership column uses Warning.
          __builder4.AddComponentParameter(25, "Color", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Color>(MudBlazor.Color.Tertiary));
          __builder4.AddComponentParameter(26, "Profiles", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<jaldeRia.Client.Components.AboutUs.AboutUsLandingPage.LeadershipProfile.ProfileInfo>>(FoundersProfiles));
          __builder4.AddComponentParameter(27, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_content.Founders));
          __builder4.AddComponentParameter(28, "ReadBioText", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_content.ReadBio));
          __builder4.CloseComponent();
        }));
        __builder3.CloseComponent();
      }));
      __builder2.CloseComponent();
      __builder2.AddMarkupContent(29, "\r\n\r\n    ");
      __builder2.OpenComponent<MudBlazor.MudText>(30);
      __builder2.AddComponentParameter(31, "Typo", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Typo>(MudBlazor.Typo.body2));
      __builder2.AddComponentParameter(32, "Align", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.Align>(MudBlazor.Align.Center));
      __builder2.AddAttribute(33, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
        // The attribution string goes through the shared AsMarkupString extension before it is
        // added, the same treatment OurValueCard gives its title.
        __builder3.AddContent(34, jaldeRia.Shared.Utilities.StringExtensions.AsMarkupString(_content.LeadershipPriravexAttribution));
      }));
      __builder2.CloseComponent();
    }));
    __builder.CloseComponent();
  }
  /// <summary>
  /// Blazor matches a cascading parameter by its type, AboutUsPageContents, not by the property
  /// name.
  /// </summary>
  [CascadingParameter]
  public required AboutUsPageContents _content { get; set; }

  /// <summary>
  /// Each read builds a fresh two-item list, with titles and bios taken from _content at that
  /// moment; names and image paths are fixed literals. The image paths have no leading slash, so
  /// they resolve against the page's base URL.
  /// </summary>
  private List<LeadershipProfile.ProfileInfo> LeadershipProfiles => new List<LeadershipProfile.ProfileInfo> {
        new LeadershipProfile.ProfileInfo {
            Name = "ALEX MORGAN",
            Title = _content.WildmonTitle,
            Bio = _content.WildmonBio,
            ImageSrc = "images/about/Morgan.png"
        },
    new LeadershipProfile.ProfileInfo {
      Name = "SAM TAYLOR",
      Title = _content.WuthnowTitle,
      Bio = _content.WuthnowBio,
      ImageSrc = "images/about/Taylor.png"
    }
  };

  /// <summary>
  /// Same pattern as LeadershipProfiles; list order is the order in which LeadershipProfilePair
  /// receives the profiles.
  /// </summary>
  private List<LeadershipProfile.ProfileInfo> FoundersProfiles => new List<LeadershipProfile.ProfileInfo> {
    new LeadershipProfile.ProfileInfo
    {
      Name = "CHRIS PARKER",
      Title = _content.FordTitle,
      Bio = _content.FordBio,
      ImageSrc = "images/about/ChrisParker.png"
    },
    new LeadershipProfile.ProfileInfo
    {
      Name = "JORDAN LEE, PHD.",
      Title = _content.SneeringerTitle,
      Bio = _content.SneeringerBio,
      ImageSrc = "images/about/Lee.png"
    }
  };
}
