/*
 * Draws the United States map as one inline SVG element whose children are fifty per-state path
 * components in a fixed 930 by 600 coordinate space. The class also holds pieces shared with the
 * rest of the map banner: a default light-colored props entry for every UsState, and the two names
 * under which the banner cascades its state dictionary and current selection.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.MapBanner.States;
using jaldeRia.Client.Components._Shared.MapBanner.States.Paths;
using jaldeRia.Shared.Utilities.Const;
using Microsoft.AspNetCore.Components.Rendering;

namespace jaldeRia.Client.Components._Shared.MapBanner;

public class PRIVEMEX_Map : IVG_ComponentBase
{
    /// <summary>
    /// Built once, when the class is first used. Every UsState value maps to props with only the
    /// state and the light color set here; OnClick, Coverage and the blurb are left unset.
    /// </summary>
    public static readonly Dictionary<UsState, StateProps> DefaultStatePropsMap =
        Enum.GetValues(typeof(UsState))
            .Cast<UsState>()
            .Select(s => new KeyValuePair<UsState, StateProps>(s, new StateProps
            {
                UsState = s,
                StateColor = "state-light-color"
            }))
            .ToDictionary();

    /// <summary>
    /// MapBanner cascades its dictionary and selection under these names. A receiving component
    /// must use the same strings, because named cascading values are matched by name and not by
    /// type alone.
    /// </summary>
    public const string AllStatePropsName = "AllStateProps";
    public const string SelectedStateName = "SelectedState";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Blazor diffs render output by sequence number, so each call site keeps a fixed number.
        // The state children use the even numbers from 8 to 106.
        builder.OpenElement(0, "svg");
        builder.AddAttribute(1, "class", "privemex-state-map");
        builder.AddAttribute(2, "xmlns:svg", "http://www.w3.org/2000/svg");
        builder.AddAttribute(3, "xmlns", "http://www.w3.org/2000/svg");
        builder.AddAttribute(4, "x", "0px");
        builder.AddAttribute(5, "y", "0px");
        // Path coordinates are read in this 930 by 600 user space, which the browser scales to the
        // element's rendered size.
        builder.AddAttribute(6, "viewBox", "0 0 930 600");
        builder.AddAttribute(7, "xml:space", "preserve");

        // Each state path component is added without parameters. In SVG, later children paint over
        // earlier ones, so this order decides which outline is drawn on top where shapes meet.
        builder.OpenComponent<AlabamaSvgPath>(8);
        builder.CloseComponent();
        builder.OpenComponent<AlaskaSvgPath>(10);
        builder.CloseComponent();
        builder.OpenComponent<ArizonaSvgPath>(12);
        builder.CloseComponent();
        builder.OpenComponent<ArkansasSvgPath>(14);
        builder.CloseComponent();
        builder.OpenComponent<ColoradoSvgPath>(16);
        builder.CloseComponent();
        builder.OpenComponent<ConnecticutSvgPath>(18);
        builder.CloseComponent();
        // California follows Connecticut and Hawaii precedes Georgia, so the order is not strictly
        // alphabetical. Moving a line changes only the paint order, provided each call keeps a
        // unique sequence number.
        builder.OpenComponent<CaliforniaSvgPath>(20);
        builder.CloseComponent();
        builder.OpenComponent<DelawareSvgPath>(22);
        builder.CloseComponent();
        builder.OpenComponent<FloridaSvgPath>(24);
        builder.CloseComponent();
        builder.OpenComponent<HawaiiSvgPath>(26);
        builder.CloseComponent();
        builder.OpenComponent<GeorgiaSvgPath>(28);
        builder.CloseComponent();
        builder.OpenComponent<IdahoSvgPath>(30);
        builder.CloseComponent();
        builder.OpenComponent<IllinoisSvgPath>(32);
        builder.CloseComponent();
        builder.OpenComponent<IndianaSvgPath>(34);
        builder.CloseComponent();
        builder.OpenComponent<IowaSvgPath>(36);
        builder.CloseComponent();
        builder.OpenComponent<KansasSvgPath>(38);
        builder.CloseComponent();
        builder.OpenComponent<KentuckySvgPath>(40);
        builder.CloseComponent();
        builder.OpenComponent<LouisianaSvgPath>(42);
        builder.CloseComponent();
        builder.OpenComponent<MaineSvgPath>(44);
        builder.CloseComponent();
        builder.OpenComponent<MarylandSvgPath>(46);
        builder.CloseComponent();
        builder.OpenComponent<MassachusettsSvgPath>(48);
        builder.CloseComponent();
        builder.OpenComponent<MichiganSvgPath>(50);
        builder.CloseComponent();
        builder.OpenComponent<MinnesotaSvgPath>(52);
        builder.CloseComponent();
        builder.OpenComponent<MississippiSvgPath>(54);
        builder.CloseComponent();
        builder.OpenComponent<MissouriSvgPath>(56);
        builder.CloseComponent();
        builder.OpenComponent<MontanaSvgPath>(58);
        builder.CloseComponent();
        builder.OpenComponent<NebraskaSvgPath>(60);
        builder.CloseComponent();
        builder.OpenComponent<NevadaSvgPath>(62);
        builder.CloseComponent();
        builder.OpenComponent<NewHampshireSvgPath>(64);
        builder.CloseComponent();
        builder.OpenComponent<NewJerseySvgPath>(66);
        builder.CloseComponent();
        builder.OpenComponent<NewMexicoSvgPath>(68);
        builder.CloseComponent();
        builder.OpenComponent<NewYorkSvgPath>(70);
        builder.CloseComponent();
        builder.OpenComponent<NorthCarolinaSvgPath>(72);
        builder.CloseComponent();
        builder.OpenComponent<NorthDakotaSvgPath>(74);
        builder.CloseComponent();
        builder.OpenComponent<OhioSvgPath>(76);
        builder.CloseComponent();
        builder.OpenComponent<OklahomaSvgPath>(78);
        builder.CloseComponent();
        builder.OpenComponent<OregonSvgPath>(80);
        builder.CloseComponent();
        builder.OpenComponent<PennsylvaniaSvgPath>(82);
        builder.CloseComponent();
        builder.OpenComponent<RhodeIslandSvgPath>(84);
        builder.CloseComponent();
        builder.OpenComponent<SouthCarolinaSvgPath>(86);
        builder.CloseComponent();
        builder.OpenComponent<SouthDakotaSvgPath>(88);
        builder.CloseComponent();
        builder.OpenComponent<TennesseeSvgPath>(90);
        builder.CloseComponent();
        builder.OpenComponent<TexasSvgPath>(92);
        builder.CloseComponent();
        builder.OpenComponent<UtahSvgPath>(94);
        builder.CloseComponent();
        builder.OpenComponent<VermontSvgPath>(96);
        builder.CloseComponent();
        builder.OpenComponent<VirginiaSvgPath>(98);
        builder.CloseComponent();
        builder.OpenComponent<WashingtonSvgPath>(100);
        builder.CloseComponent();
        builder.OpenComponent<WestVirginiaSvgPath>(102);
        builder.CloseComponent();
        builder.OpenComponent<WisconsinSvgPath>(104);
        builder.CloseComponent();
        // Wyoming is the fiftieth and last state child, at sequence number 106.
        builder.OpenComponent<WyomingSvgPath>(106);
        builder.CloseComponent();

        // Closes the svg element opened at the start. Every OpenComponent above is already paired
        // with its CloseComponent.
        builder.CloseElement();
    }
}
