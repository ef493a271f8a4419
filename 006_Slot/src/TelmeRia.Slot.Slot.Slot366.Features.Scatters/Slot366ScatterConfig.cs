/*
 * Holds two fixed lookup tables exposed through ISlot366ScatterConfig, which group numeric icon
 * ids by color name and by jackpot tier name.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    public class Slot366ScatterConfig : ISlot366ScatterConfig
    {
        /// <summary>
        /// Each key is a color name mapped to its icon ids. No id appears in two lists, so an id
        /// belongs to at most one color. The green list starts with 18 and then continues from 62
        /// to 75.
        /// </summary>
        public Dictionary<string, List<int>> IconsToColorMapping { get; } = new Dictionary<string, List<int>>
        {
            {"yellow", new List<int>
            {
                21,
                22,
                23,
                24,
                25,
                26,
                27,
                28,
                29,
                30,
                31,
                32,
                33
            }},
            {"red", new List<int>
            {
                48,
                49,
                50,
                51,
                52,
                53,
                54,
                55,
                56,
                57,
                58,
                59,
                60,
                61
            }},
            {"green", new List<int>
            {
                18,
                62,
                63,
                64,
                65,
                66,
                67,
                68,
                69,
                70,
                71,
                72,
                73,
                74,
                75
            }},
            {"blue", new List<int>
            {
                34,
                35,
                36,
                37,
                38,
                39,
                40,
                41,
                42,
                43,
                44,
                45,
                46,
                47
            }}
        };

        /// <summary>
        /// Each tier lists four ids, one from each color list. Mini holds 31 (yellow), 45 (blue),
        /// 59 (red) and 73 (green), minor holds the next id of those same lists, and major holds
        /// the last id of each list. So every id here also resolves to a color in the table above.
        /// </summary>
        public Dictionary<string, List<int>> IconsToJackpotMapping { get; } = new Dictionary<string, List<int>>
        {
            {"mini", new List<int>
            {
                31,
                45,
                59,
                73
            }},
            {"minor", new List<int>
            {
                32,
                46,
                60,
                74
            }},
            {"major", new List<int>
            {
                33,
                47,
                61,
                75
            }}
        };        
    }
}
