/*
 * Shows the not-found page by asking FetchContent to load PageNotFoundContent under the key
 * PageNotFoundContent, and hands it four fragments. The OK fragment receives the loaded content
 * object. Inside a full-height PageSection it lays out a centered MudStack holding an inline SVG
 * icon, the content's Title as an h2 and its Message as body text. The other fragments supply a
 * DefaultLoadingView with Height 500 and fixed plain-text messages for the empty and error cases.
 * The component keeps no state of its own, and everything shown comes from the fetched content or
 * from literals here.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using MudBlazor;
using RuntimeHelpers = Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers;

namespace jaldeRia.Client.Components._404;

public class PageNotFoundBanner : ComponentBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // FetchContent is generic over the content type, so the OkView lambda receives a typed
        // PageNotFoundContent instead of raw data.
        __builder.OpenComponent<global::jaldeRia.Client.Components._Shared.FetchContent<global::jaldeRia.Client.Components._404.PageNotFoundContent>>(0);
        // This key is the same string as PageNotFoundContent.Id, so renaming either one alone
        // makes them stop matching.
        __builder.AddComponentParameter(1, "ComponentK", (object) RuntimeHelpers.TypeCheck<string>("PageNotFoundContent"));
        // The full-height class is repeated on this container, the PageSection and the MudStack.
        // The stack's Justify.Center can only center within whatever height its parents give it.
        __builder.AddComponentParameter(2, "ContainerClass", (object) "full-height");
        // OkView is a RenderFragment<PageNotFoundContent>, a function from the loaded content to a
        // RenderFragment. Every nested lambda below captures pageContentContext and reads it when
        // it renders.
        __builder.AddAttribute(3, "OkView", (RenderFragment<global::jaldeRia.Client.Components._404.PageNotFoundContent>) (pageContentContext => new RenderFragment(__builder2 =>
        {
            // The PageSection adds px-4 horizontal padding on top of its full height.
            __builder2.OpenComponent<PageSection>(4);
            __builder2.AddComponentParameter(5, "Class", (object) "full-height px-4");
            __builder2.AddAttribute(6, "ChildContent", (RenderFragment) (__builder3 =>
            {
                __builder3.OpenComponent<global::MudBlazor.MudStack>(7);
                // Spacing 5 puts the same gap between the icon, the title, the message and the two
                // trailing empty divs.
                __builder3.AddComponentParameter(8, "Spacing", (object) RuntimeHelpers.TypeCheck<int>(5));
                // The nullable wrappers match MudStack's AlignItems? and Justify? parameter types.
                // With both set to Center, the content sits in the middle of the stack on both
                // axes.
                __builder3.AddComponentParameter(9, "AlignItems", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.AlignItems?>(new global::MudBlazor.AlignItems?(AlignItems.Center)));
                __builder3.AddComponentParameter(10, "Justify", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Justify?>(new global::MudBlazor.Justify?(Justify.Center)));
                __builder3.AddComponentParameter(11, "Class", (object) "full-height");
                __builder3.AddAttribute(12, "ChildContent", (RenderFragment) (__builder4 =>
                {
                    __builder4.OpenComponent<global::MudBlazor.MudIcon>(13);
                    // The icon is passed as raw SVG markup with its fill color written inside the
                    // markup, so no Color parameter is set here, unlike the icon in ResearchCard.
                    __builder4.AddComponentParameter(14, "Icon", (object) RuntimeHelpers.TypeCheck<string>(
                            """
                            <svg xmlns="http://www.w3.org/2000/svg" viewBox="0 0 79 69" fill="none">
                              <path d="M0.383574 62.1488V6.40244C0.87999 4.03532 2.23295 2.30853 4.3275 1.14134C5.21069 0.649489 6.17992 0.401281 7.15296 0.166016H71.4267C71.9094 0.271085 72.3868 0.391383 72.8604 0.536044C75.8937 1.46492 78.3271 4.27592 78.3187 7.81327C78.2768 25.5053 78.2943 43.1982 78.305 60.8903C78.3065 63.4469 77.1995 65.3968 75.1856 66.8724C73.6058 68.0304 71.796 68.4758 69.8537 68.4758C49.4968 68.4728 29.1407 68.4743 8.78383 68.4735C8.60643 68.4735 8.42902 68.4735 8.25162 68.4652C5.9104 68.3631 3.88362 67.5431 2.2497 65.8293C1.25839 64.79 0.687363 63.5368 0.382812 62.1488H0.383574ZM39.3546 3.51911C29.1628 3.51911 18.9703 3.51987 8.7785 3.51683C8.193 3.51683 7.61435 3.54957 7.04332 3.68966C5.42312 4.08634 3.58972 5.55046 3.72144 7.84296C3.79453 9.11903 3.73439 10.4027 3.73439 11.6826C3.73439 28.046 3.73972 44.4095 3.72525 60.7722C3.72373 62.3468 4.37546 63.4873 5.67894 64.3134C6.67482 64.9438 7.77957 65.093 8.92163 65.093C29.1285 65.0938 49.3347 65.093 69.5416 65.0961C70.0121 65.0961 70.4788 65.0679 70.9448 65.0161C72.916 64.7969 74.9344 63.23 74.9313 60.9169C74.9062 43.1723 74.9153 25.4269 74.9214 7.68231C74.9214 6.26387 74.2963 5.20556 73.1718 4.40764C72.2026 3.71935 71.1009 3.51378 69.9306 3.51454C59.7389 3.52216 49.5463 3.51911 39.3546 3.51911Z" fill="#D20000"/>
                              <path d="M47.7092 34.6605C47.7251 35.3313 47.6825 36.1421 47.5934 36.9469C47.461 38.143 47.0194 39.2592 46.5412 40.3457C45.84 41.9385 44.9575 43.4095 43.7081 44.6734C41.5763 46.8296 38.2757 47.1143 36.2619 46.1481C35.2767 45.6753 34.2458 45.2352 33.5384 44.3284C32.9659 43.5937 32.5494 42.7692 32.1406 41.9393C31.5002 40.6388 31.3305 39.2265 31.182 37.8164C30.9498 35.616 31.1211 33.4355 31.7073 31.3028C32.2791 29.2205 33.2255 27.3277 34.7901 25.7981C36.5702 24.0568 38.7356 23.4736 41.153 23.8398C42.4252 24.0325 43.4736 24.7603 44.4604 25.5491C45.7151 26.5519 46.3965 27.936 46.9371 29.3994C47.547 31.0501 47.7236 32.7715 47.7099 34.6605H47.7092ZM44.65 34.2273C44.6682 32.7533 44.4086 31.3181 43.8703 29.956C43.4257 28.8314 42.729 27.8508 41.6273 27.2622C39.8845 26.3318 37.7374 26.8237 36.4111 28.402C35.6376 29.3225 35.1503 30.3861 34.7932 31.5183C34.1148 33.6669 33.9884 35.8688 34.1894 38.0974C34.3158 39.4975 34.7429 40.7804 35.566 41.9499C36.3053 43.0006 38.313 43.8221 39.6211 43.4346C41.4309 42.8978 42.6224 41.7268 43.4447 40.0914C44.3743 38.2435 44.6469 36.2647 44.6507 34.2273H44.65Z" fill="#D20000"/>
                              <path d="M26.5518 35.8732C26.5518 36.5409 26.5571 37.1241 26.5495 37.7073C26.5457 37.9967 26.6706 38.123 26.9599 38.1185C27.4289 38.1116 27.8979 38.117 28.3669 38.1215C28.9212 38.1261 29.375 38.3416 29.7169 38.7816C30.2346 39.4471 30.0998 40.3379 29.3978 40.813C29.0019 41.081 28.5679 41.2416 28.0776 41.2287C27.7228 41.2196 27.3672 41.2394 27.0132 41.2249C26.666 41.2104 26.5434 41.3642 26.5465 41.7023C26.5571 42.7926 26.5571 43.8821 26.5457 44.9724C26.5389 45.6233 26.2732 46.1548 25.7166 46.5096C25.0854 46.9116 24.3705 46.7593 23.9517 46.1358C23.6548 45.6934 23.517 45.1955 23.5155 44.6625C23.5132 43.6742 23.5155 42.6852 23.5139 41.6969C23.5132 41.1191 23.5033 41.1137 22.9102 41.1076C20.6032 41.0833 18.297 41.0604 15.99 41.0315C14.9028 41.0178 14.1924 40.3531 14.1993 39.3816C14.2008 39.144 14.2823 38.9392 14.3942 38.7359C16.0075 35.8054 17.6917 32.9145 19.3759 30.0235C20.358 28.3378 21.3661 26.6651 22.3102 24.9581C22.815 24.0452 23.9296 23.9622 24.5357 24.3383C25.1494 24.7198 25.4044 25.651 25.0405 26.2791C22.8896 29.9976 20.7357 33.7147 18.5825 37.4317C18.3389 37.8512 18.3442 37.855 18.8383 37.9007C19.838 37.9936 20.84 37.9365 21.8404 37.9578C22.2325 37.9662 22.6262 37.9837 23.0168 38.0203C23.3746 38.0538 23.5238 37.9274 23.5193 37.5551C23.5048 36.5158 23.5177 35.4765 23.5147 34.4372C23.5139 34.0596 23.5992 33.7147 23.8063 33.3926C24.1763 32.8147 24.6476 32.5955 25.3245 32.7142C25.9069 32.8163 26.4064 33.3035 26.5046 33.9081C26.6143 34.5872 26.5214 35.2747 26.5526 35.8732H26.5518Z" fill="#D20000"/>
                              <path d="M58.5685 43.3042C58.5685 42.734 58.5548 42.1629 58.5731 41.5934C58.5845 41.2401 58.468 41.1023 58.0942 41.1008C55.7621 41.0894 53.4308 41.0574 51.0987 41.0331C50.8954 41.0308 50.6959 41.0125 50.4957 40.9729C49.2295 40.7247 48.9859 39.3885 49.4579 38.5616C50.3571 36.9886 51.2905 35.4354 52.1935 33.8647C53.5945 31.4253 54.9809 28.9782 56.375 26.5349C56.6575 26.0401 56.9377 25.5429 57.2369 25.0579C57.8323 24.0932 58.733 23.8473 59.5895 24.4023C60.2458 24.8272 60.443 25.6167 60.0509 26.2982C58.7619 28.5389 57.4683 30.7766 56.1755 33.015C55.3327 34.4746 54.4868 35.9318 53.644 37.3914C53.3881 37.8338 53.4018 37.8665 53.8937 37.9008C54.3231 37.9304 54.754 37.9457 55.1842 37.9548C56.1344 37.9761 57.0846 37.9213 58.034 38.0127C58.5137 38.0591 58.5655 37.9959 58.567 37.5224C58.57 36.4831 58.5624 35.4438 58.5723 34.4045C58.5769 33.9553 58.6462 33.5137 58.9682 33.1658C59.4068 32.6914 60.0342 32.543 60.6387 32.8079C61.2196 33.063 61.5524 33.5274 61.5592 34.1746C61.5714 35.3151 61.5623 36.4557 61.5645 37.5962C61.5653 38.0842 61.5942 38.1124 62.08 38.1162C62.498 38.1193 62.9167 38.12 63.3347 38.1193C64.0428 38.117 64.5324 38.4855 64.8849 39.0573C65.2001 39.5697 65.0691 40.2793 64.591 40.6767C64.1928 41.0079 63.7398 41.2249 63.2053 41.2242C62.8124 41.2242 62.4188 41.2386 62.0267 41.2242C61.6856 41.2112 61.5539 41.3414 61.5584 41.6909C61.5737 42.8063 61.5638 43.9217 61.563 45.0371C61.563 45.5313 61.3864 45.9531 61.0301 46.2957C60.271 47.0258 59.116 46.7738 58.7238 45.7939C58.6195 45.532 58.5655 45.2617 58.5678 44.9777C58.5723 44.4204 58.5693 43.8623 58.5685 43.305V43.3042Z" fill="#D20000"/>
                            </svg>
                            """));
                    // The 3.5rem font size sets the icon's size and matches the size used for
                    // ResearchCard icons.
                    __builder4.AddComponentParameter(15, "Style", (object) "font-size: 3.5rem;");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(16, "\r\n                ");
                    __builder4.OpenComponent<IVG_Text>(17);
                    __builder4.AddComponentParameter(18, "Typo", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(Typo.h2));
                    __builder4.AddComponentParameter(19, "Align", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(Align.Center));
                    __builder4.AddAttribute(20, "ChildContent", (RenderFragment) (__builder5 =>
                    {
                        // Title is added as plain content, so any markup in it is shown as text.
                        __builder5.AddContent(21, (object) pageContentContext.Title);
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(22, "\r\n                ");
                    __builder4.OpenComponent<IVG_Text>(23);
                    __builder4.AddComponentParameter(24, "Typo", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Typo>(Typo.body1));
                    __builder4.AddComponentParameter(25, "Align", (object) RuntimeHelpers.TypeCheck<global::MudBlazor.Align>(Align.Center));
                    __builder4.AddComponentParameter(26, "Class", (object) "reset-default");
                    __builder4.AddAttribute(27, "ChildContent", (RenderFragment) (__builder5 =>
                    {
                        // Unlike Title, Message goes through AsMarkupString before it is added.
                        // The default Message carries a line break and a home-page link, which
                        // render as elements only if the result is treated as markup.
                        __builder5.AddContent(28, pageContentContext.Message.AsMarkupString());
                    }));
                    __builder4.CloseComponent();
                    // The two empty divs become two more items at the bottom of the stack, each
                    // separated by the Spacing gap.
                    __builder4.AddMarkupContent(29, "\r\n                <div></div>\r\n                <div></div>");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        })));
        // Height is an int? parameter, which is why the value is wrapped as new int?(500).
        __builder.AddAttribute(30, "LoadingView", (RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<DefaultLoadingView>(31);
            __builder2.AddComponentParameter(32, "Height", (object) RuntimeHelpers.TypeCheck<int?>(new int?(500)));
            __builder2.CloseComponent();
        }));
        // EmptyView and ErrorView are bare text with no layout wrapper, so they don't get the
        // full-height centered layout that the OK view has.
        __builder.AddAttribute(33, "EmptyView", (RenderFragment) (__builder2 =>
        {
            __builder2.AddContent(34, (object) "No content could be found");
        }));
        __builder.AddAttribute(35, "ErrorView", (RenderFragment) (__builder2 =>
        {
            __builder2.AddContent(36, (object) "An error happened");
        }));
        __builder.CloseComponent();
    }
}
