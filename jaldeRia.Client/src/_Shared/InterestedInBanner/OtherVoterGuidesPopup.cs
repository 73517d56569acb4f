/*
 * Dialog content listing the guide's published election links, grouped by election year in
 * collapsible panels, newest year first. It renders nothing inside the dialog when there are no
 * published links. Each link's target comes from GetLink. That route depends on whether the guide
 * came from a custom address request, so the address can be carried over. Title and VoterGuide
 * arrive as dialog parameters from OtherVoterGuidesCard.
 */
using System.Linq;
using IVG.Data.Records.VGFinal;
using jaldeRia.Client.Const;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.VoterGuide;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.InterestedInBanner
{
    public class OtherVoterGuidesPopup : BaseClasses.IVG_ComponentBase
    {
        [Parameter]
        public required string Title { get; set; }

        [Parameter]
        public required VoterGuideModel VoterGuide { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddComponentParameter(1, "Class", "rounded-xl");
            builder.AddAttribute(2, "DialogContent", (RenderFragment)(contentBuilder =>
            {
                // With no published links, the dialog opens with empty content: no heading and no
                // panels.
                if (VoterGuide.ElectionLinks.AllPublishedLinks.Any())
                {
                    contentBuilder.OpenComponent<MudContainer>(3);
                    contentBuilder.AddComponentParameter(4, "Class", "pb-10 pt-4");
                    contentBuilder.AddComponentParameter(5, "Style", "max-width: 700px;");
                    contentBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(containerBuilder =>
                    {
                        containerBuilder.OpenComponent<IVG_Text>(7);
                        containerBuilder.AddComponentParameter(8, "Typo", Typo.h4);
                        containerBuilder.AddComponentParameter(9, "Align", Align.Center);
                        containerBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(textBuilder =>
                        {
                            // Same tag substitution as the card: the state's text, or
                            // "Presidential" when USState is null.
                            textBuilder.AddContent(11, ReplacementTags.Replace(Title, VoterGuide.USState?.Text ?? "Presidential", "[[statename]]"));
                        }));
                        containerBuilder.CloseComponent();
                        containerBuilder.AddMarkupContent(12, "<br>");

                        // Years are sorted newest first, and within a year elections are sorted by
                        // ElecDay, latest first. For example, links from 2022, 2024 (March) and
                        // 2024 (November) give a 2024 panel listing November then March, followed
                        // by a 2022 panel.
                        var groupByYear = VoterGuide.ElectionLinks.AllPublishedLinks
                            .GroupBy(x => x.ElectionYear)
                            .Select(group => new
                            {
                                ElectionYear = group.Key,
                                Elections = group.OrderByDescending(x => x.ElecDay).ToList()
                            })
                            .OrderByDescending(x => x.ElectionYear)
                            .ToList();

                        containerBuilder.OpenComponent<MudExpansionPanels>(13);
                        // Lets several year panels stay open at the same time instead of one
                        // closing when another opens.
                        containerBuilder.AddComponentParameter(14, "MultiExpansion", true);
                        containerBuilder.AddComponentParameter(15, "Square", true);
                        containerBuilder.AddComponentParameter(16, "Elevation", 0);
                        containerBuilder.AddComponentParameter(17, "Class", "election-expansion");
                        containerBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(panelsBuilder =>
                        {
                            // One expansion panel per year, titled with the year number. Panels
                            // carry no key, so the renderer matches them by position across
                            // re-renders.
                            foreach (var item in groupByYear)
                            {
                                panelsBuilder.OpenComponent<MudExpansionPanel>(19);
                                panelsBuilder.AddComponentParameter(20, "Text", item.ElectionYear.ToString());
                                panelsBuilder.AddComponentParameter(21, "Class", "mud-background-gray color-primary-800 gap-2 mud-typography-h5");
                                panelsBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(panelBuilder =>
                                {
                                    panelBuilder.OpenComponent<MudStack>(23);
                                    panelBuilder.AddComponentParameter(24, "Spacing", 4);
                                    panelBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(stackBuilder =>
                                    {
                                        foreach (var election in item.Elections)
                                        {
                                            stackBuilder.OpenElement(26, "div");
                                            stackBuilder.OpenComponent<ElectionLink>(27);
                                            // ElectionLink shows the date and short name of each
                                            // election record, linked to the route built for it.
                                            stackBuilder.AddComponentParameter(28, "ElectionInfo", election);
                                            stackBuilder.AddComponentParameter(29, "ElectionLayoutType", ElectionLink.ElectionLinkLayoutType.DateAndShortName);
                                            stackBuilder.AddComponentParameter(30, "Link", GetLink(election));
                                            stackBuilder.CloseComponent();
                                            stackBuilder.CloseElement();
                                        }
                                    }));
                                    panelBuilder.CloseComponent();
                                }));
                                panelsBuilder.CloseComponent();
                                panelsBuilder.AddMarkupContent(31, "<br>");
                            }
                        }));
                        containerBuilder.CloseComponent();
                    }));
                    contentBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the page route for one election. When the guide came from a Custom request and
        /// has a normalized address, the address-specific route is used, so the linked guide keeps
        /// that address. Otherwise the plain election route for ElecK is used.
        /// </summary>
        private string GetLink(ElectionLinkRecord election)
        {
            string link = "";
            // Both checks are needed: a Custom request without a normalized address falls back to
            // the plain route, which avoids dereferencing a null address.
            if (VoterGuide.VoterGuideRequest.VoterGuideRequestType == VoterGuideRequestType.Custom
                    && VoterGuide.NormalizedAddress != null)
            {
                link = PageRoute.GetElectionVoterGuideForAddressRoute(election.ElecK, VoterGuide.NormalizedAddress.NormalizedAddress);
            }
            else
            {
                link = PageRoute.GetElectionVoterGuideRoute(election.ElecK);
            }

            return link;
        }
    }
}
