/*
 * Fixed lookup data for US states: a dictionary from each of the 50 UsState values it lists to the
 * state's full name, and a separate list of 19 UsState values held in WestStates.
 */
using IVG.Data.Models.VgFinal;

namespace jaldeRia.Shared.Utilities.Const
{
    public static class StateData
    {
        /// <summary>
        /// Built once when the class is first used; a duplicate key in the initializer would make
        /// that first use throw a TypeInitializationException. The readonly modifier fixes only the
        /// reference, and the one dictionary is shared by every caller. The indexer throws
        /// KeyNotFoundException for a UsState without an entry, so TryGetValue suits values that
        /// may be absent.
        /// </summary>
        public static readonly Dictionary<UsState, string> Data = new Dictionary<UsState, string>
        {
            { UsState.AL, "Alabama" },
            { UsState.AK, "Alaska" },
            { UsState.AZ, "Arizona" },
            { UsState.AR, "Arkansas" },
            { UsState.CA, "California" },
            { UsState.CO, "Colorado" },
            { UsState.CT, "Connecticut" },
            { UsState.DE, "Delaware" },
            { UsState.FL, "Florida" },
            { UsState.GA, "Georgia" },
            { UsState.HI, "Hawaii" },
            { UsState.ID, "Idaho" },
            { UsState.IL, "Illinois" },
            { UsState.IN, "Indiana" },
            { UsState.IA, "Iowa" },
            { UsState.KS, "Kansas" },
            { UsState.KY, "Kentucky" },
            { UsState.LA, "Louisiana" },
            { UsState.ME, "Maine" },
            { UsState.MD, "Maryland" },
            { UsState.MA, "Massachusetts" },
            { UsState.MI, "Michigan" },
            { UsState.MN, "Minnesota" },
            { UsState.MS, "Mississippi" },
            { UsState.MO, "Missouri" },
            { UsState.MT, "Montana" },
            { UsState.NE, "Nebraska" },
            { UsState.NV, "Nevada" },
            { UsState.NH, "New Hampshire" },
            { UsState.NJ, "New Jersey" },
            { UsState.NM, "New Mexico" },
            { UsState.NY, "New York" },
            { UsState.NC, "North Carolina" },
            { UsState.ND, "North Dakota" },
            { UsState.OH, "Ohio" },
            { UsState.OK, "Oklahoma" },
            { UsState.OR, "Oregon" },
            { UsState.PA, "Pennsylvania" },
            { UsState.RI, "Rhode Island" },
            { UsState.SC, "South Carolina" },
            { UsState.SD, "South Dakota" },
            { UsState.TN, "Tennessee" },
            { UsState.TX, "Texas" },
            { UsState.UT, "Utah" },
            { UsState.VT, "Vermont" },
            { UsState.VA, "Virginia" },
            { UsState.WA, "Washington" },
            { UsState.WV, "West Virginia" },
            { UsState.WI, "Wisconsin" },
            { UsState.WY, "Wyoming" }
        };

        /// <summary>
        /// A separate collection from Data, so its order has no effect on name lookups there, and a
        /// Contains check walks its 19 entries one by one.
        /// </summary>
        public static readonly IEnumerable<UsState> WestStates =
        [
            UsState.TX,
            UsState.OK,
            UsState.KS,
            UsState.NE,
            UsState.SD,
            UsState.ND,
            UsState.MT,
            UsState.WY,
            UsState.CO,
            UsState.NM,
            UsState.AZ,
            UsState.UT,
            UsState.ID,
            UsState.NV,
            UsState.CA,
            UsState.OR,
            UsState.WA,
            UsState.HI,
            UsState.AK
        ];
    }
}
