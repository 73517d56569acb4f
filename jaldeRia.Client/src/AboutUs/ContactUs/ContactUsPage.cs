/*
 * Renders the contact-us page: it sets the browser title, records a visit for
 * WebPage.ContactUsPage, and loads ContactUsPageContents through FetchContent. Once the contents
 * load, FetchContent renders OkView, which cascades them to every component below. That cascade is
 * how ContactUsForm, rendered with no parameters, gets its labels. The page has a gray band with
 * the heading banner and the form, then a section with request notes and a mailing address.
 */
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using IVG.Data.Libs.DbEnums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using MudBlazor;

namespace jaldeRia.Client.Components.AboutUs.ContactUs;


/// <summary>
/// Served at /contact-us, with the shared component base class.
/// </summary>
[Route("/contact-us")]
public class ContactUsPage : IVG_ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // PageTitle sets the browser tab text to a fixed string, not one read from the loaded
        // contents.
        __builder.OpenComponent<PageTitle>(0);

        __builder.AddAttribute(1, "ChildContent",
            new RenderFragment(__builder2 =>
            {
                __builder2.AddContent(2, "iVG - Contact Us");
            }
            )
        );

        __builder.CloseComponent();

        // Whitespace-only markup between components; it adds a text node and has no effect on
        // layout.
        __builder.AddMarkupContent(3, "\r\n\r\n");


        // Records a visit to this page, identified by WebPage.ContactUsPage.
        __builder.OpenComponent<LogVisit>(4);

        __builder.AddAttribute(5, "WebPageK", 
            WebPage.ContactUsPage
        );

        __builder.CloseComponent();

        __builder.AddMarkupContent(6, "\r\n\r\n");


        // Loads the page contents under the key "ContactUsPageContents" and renders OkView only
        // once they are available. The page's heading, form and notes all wait on that load.
        __builder.OpenComponent<FetchContent<ContactUsPageContents>>(7);

        __builder.AddAttribute(8, "ComponentK", "ContactUsPageContents");

        // OkView is a templated fragment: FetchContent calls it with the loaded
        // ContactUsPageContents, named PageContents here.
        __builder.AddAttribute(9, "OkView",
            new RenderFragment<ContactUsPageContents>(PageContents => __builder2 =>
            {
                // Cascades the loaded contents down the tree; ContactUsForm's _contents parameter
                // is filled from this value by type.
                __builder2.OpenComponent<CascadingValue<ContactUsPageContents>>(10);

                __builder2.AddAttribute(11, "Value", PageContents);

                __builder2.AddAttribute(12, "ChildContent", new RenderFragment(__builder3 =>
                {
                    __builder3.OpenElement(13, "div");
                    __builder3.AddAttribute(14, "class", "contact-us-page");


                    // Gray band holding the heading banner and the form; it is closed after the
                    // form's container.
                    __builder3.OpenElement(15, "div");
                    __builder3.AddAttribute(16, "class", "py-8 mud-background-gray");

                    __builder3.OpenComponent<PageHeadingBanner>(17);

                    __builder3.AddAttribute(18, "Title", 
                        PageContents.Title
                    );

                    __builder3.AddAttribute(19, "TitleTypography", 
                        Typo.h1
                    );

                    __builder3.AddAttribute(20, "Description", 
                        PageContents.LeadText
                    );

                    __builder3.CloseComponent();

                    __builder3.AddMarkupContent(21, "\r\n\r\n                    ");


                    __builder3.OpenComponent<MudContainer>(22);

                    __builder3.AddAttribute(23, "MaxWidth", 
                        MaxWidth.Medium
                    );

                    __builder3.AddAttribute(24, "Class", "pt-6");

                    __builder3.AddAttribute(25, "ChildContent",
                        new RenderFragment(__builder4 =>
                        {
                            __builder4.OpenComponent<MudStack>(26);

                            __builder4.AddAttribute(27, "AlignItems", 
                                (AlignItems?)AlignItems.Center
                            );

                            __builder4.AddAttribute(28, "ChildContent",
                                new RenderFragment(__builder5 =>
                                {
                                    // Rendered without attributes; it reads all of its text from
                                    // the cascaded contents, so it must stay inside the
                                    // CascadingValue above.
                                    __builder5.OpenComponent<ContactUsForm>(29);

                                    __builder5.CloseComponent();
                                }
                                )
                            );

                            __builder4.CloseComponent();
                        }
                        )
                    );

                    __builder3.CloseComponent();


                    // Closes the gray band. The notes section below sits in the outer
                    // contact-us-page div.
                    __builder3.CloseElement();

                    __builder3.AddMarkupContent(30, "\r\n\r\n                ");


                    // Second centered column under the gray band, for the request notes, a heading
                    // and the mailing address.
                    __builder3.OpenComponent<MudContainer>(31);

                    __builder3.AddAttribute(32, "MaxWidth", 
                        MaxWidth.Medium
                    );

                    __builder3.AddAttribute(33, "Class", "py-10");

                    __builder3.AddAttribute(34, "ChildContent",
                        new RenderFragment(__builder4 =>
                        {
                            __builder4.OpenComponent<MudStack>(35);

                            __builder4.AddAttribute(36, "AlignItems", 
                                (AlignItems?)AlignItems.Center
                            );

                            __builder4.AddAttribute(37, "Spacing", 
                                4
                            );

                            __builder4.AddAttribute(38, "ChildContent",
                                new RenderFragment(__builder5 =>
                                {
                                    __builder5.OpenComponent<MudText>(39);

                                    __builder5.AddAttribute(40, "Typo", 
                                        Typo.body1
                                    );

                                    __builder5.AddAttribute(41, "Align", 
                                        Align.Center
                                    );

                                    __builder5.AddAttribute(42, "ChildContent",
                                        new RenderFragment(__builder6 =>
                                        {
                                            // The notes text is passed through AsMarkupString
                                            // before rendering, so it is handled as markup text
                                            // rather than a plain label.
                                            __builder6.AddContent(43, PageContents.SpecificRequestNotes.AsMarkupString());
                                        }
                                        )
                                    );

                                    __builder5.CloseComponent();

                                    __builder5.AddMarkupContent(44, "\r\n\r\n                        <br>\r\n\r\n                        ");


                                    // The heading banner is reused as a subheading, with a title
                                    // only and no description.
                                    __builder5.OpenComponent<PageHeadingBanner>(45);

                                    __builder5.AddAttribute(46, "Title", 
                                        PageContents.ContactByMailHeading
                                    );

                                    __builder5.CloseComponent();

                                    __builder5.AddMarkupContent(47, "\r\n\r\n                        ");


                                    __builder5.OpenComponent<MudText>(48);

                                    __builder5.AddAttribute(49, "Typo", 
                                        Typo.body1
                                    );

                                    __builder5.AddAttribute(50, "Align", 
                                        Align.Center
                                    );

                                    __builder5.AddAttribute(51, "ChildContent",
                                        new RenderFragment(__builder6 =>
                                        {
                                            // The mailing address is fixed markup in this class,
                                            // not loaded from PageContents, so it does not change
                                            // with the fetched contents.
                                            __builder6.AddMarkupContent(52, "\r\n                            tordeVik <br>\r\n                            P.O. Box 1000 <br>\r\n                            Sample City, ST 00000\r\n                        ");
                                        }
                                        )
                                    );

                                    __builder5.CloseComponent();
                                }
                                )
                            );

                            __builder4.CloseComponent();
                        }
                        )
                    );

                    __builder3.CloseComponent();


                    // Closes the outer contact-us-page div opened at the start of OkView.
                    __builder3.CloseElement();
                }));

                __builder2.CloseComponent();
            }
            )
        );

        __builder.CloseComponent();
    }
}
