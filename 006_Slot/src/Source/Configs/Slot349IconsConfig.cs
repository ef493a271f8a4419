/*
 * Groups the slot's icon ids by role and maps base icons to their respin variants and back.
 * Regular play uses multiplier ids 19–25 and cash ids 26–41.
 * RegularReSpinsIconReplacementDictionary turns each of these into a respin variant (19→199,
 * 26→269) and keeps the empty icon 18 as is. ReSpinsIconMapping and CashIconsMapping map the
 * variants back (199→19, 269→26).
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot349.Configs
{
    public class Slot349IconsConfig
    {
        public List<int> FreeSpinIcons { get; set; } = new List<int> {1};

        public int EmptyIconId { get; set; } = 18;

        public int LastIconId { get; set; } = 41;

        public int TallIconId { get; set; } = 3;

        public int JackpotReSpinIcon { get; set; } = 42;

        public List<int> RegularIcons { get; set; } = new List<int> {4, 5, 6, 7, 8, 9, 10, 11, 12, 13};

        /// <summary>
        /// Includes the wilds 16 and 17 and some regular icons; Slot349TopTapesReplacer fills the
        /// top positions with ids from this list.
        /// </summary>
        public List<int> FreeSpinFakeIcons { get; set; } = new List<int> {4, 5, 6, 7, 16, 17, 43};

        /// <summary>
        /// Holds multipliers 19–25, cash 26–41 and the respin cash variants, but not the respin
        /// multiplier variants 199–259, which are listed in MultiplierPotIcons.
        /// </summary>
        public List<int> CashAndMultiplierIcons { get; set; } = new List<int>
        {
            19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 269, 279, 289,
            299, 309, 319, 329, 339, 349, 359, 369, 379, 389, 399, 409, 419
        };
        
        public List<int> WildIcons { get; set; } = new List<int> {16, 17};
        
        public List<int> MultiplierPotIcons { get; set; } = new List<int> {19, 20, 21, 22, 23, 24, 25, 199, 209, 219, 229, 239, 249, 259};

        public List<int> CashIcons { get; set; } = new List<int>
        {
            26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 269, 279, 289,
            299, 309, 319, 329, 339, 349, 359, 369, 379, 389, 399, 409, 419
        };
        
        /// <summary>
        /// Every base and respin variant of the multiplier and cash icons, 19–41 and 199–419.
        /// </summary>
        public List<int> RegularReSpinViewReelIcons { get; set; } = new List<int>
            {
                19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 
                199, 209, 219, 229, 239, 249, 259, 269, 279, 289, 299, 309, 319, 329, 339, 349, 359, 369, 379, 389, 
                399, 409, 419
            };
        
        /// <summary>
        /// Only the respin variants, 199–419.
        /// </summary>
        public List<int> NewFakeIconsReSpins { get; set; } =
            new List<int> {199, 209, 219, 229, 239, 249, 259, 269, 279, 289, 299, 309, 319, 329, 339, 349, 359, 369, 379, 389, 399, 409, 419};

        /// <summary>
        /// A single-element array, so the only index is 0; ReSpinEngineIndexes lists four engines,
        /// 0 to 3.
        /// </summary>
        public int[] EnginesIndexes { get; set; } = new int[1];
        public int[] ReSpinEngineIndexes { get; set; } = {0, 1, 2, 3};
        
        /// <summary>
        /// The free spin icon 1, the wilds 16 and 17, and every multiplier and cash id from 19 to
        /// 41.
        /// </summary>
        public List<int> PriorityIconIds { get; set; } = new List<int>
            {1, 16, 17, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41};

        public readonly Dictionary<int, int> ReSpinsIconMapping = new Dictionary<int, int>()
        {
            {199, 19},
            {209, 20},
            {219, 21},
            {229, 22},
            {239, 23},
            {249, 24},
            {259, 25},
        };

        /// <summary>
        /// Multiplier value by icon id, identical for a base id and its respin variant: 22 and 229
        /// both give 4, and the top step jumps from 6 to 8 at 25 and 259.
        /// </summary>
        public IDictionary<int, int> MultiplierIds = new Dictionary<int, int>
        {
            {19, 1},
            {20, 2},
            {21, 3},
            {22, 4},
            {23, 5},
            {24, 6},
            {25, 8},
            {199, 1},
            {209, 2},
            {219, 3},
            {229, 4},
            {239, 5},
            {249, 6},
            {259, 8}
        };

        public readonly Dictionary<int, int> CashIconsMapping = new Dictionary<int, int>
        {
            {269, 26},
            {279, 27},
            {289, 28},
            {299, 29},
            {309, 30},
            {319, 31},
            {329, 32},
            {339, 33},
            {349, 34},
            {359, 35},
            {369, 36},
            {379, 37},
            {389, 38},
            {399, 39},
            {409, 40},
            {419, 41},
        };
        
        public readonly Dictionary<int, int> RegularReSpinsIconReplacementDictionary = new Dictionary<int, int>
        {
            {18, 18},
            {19, 199},
            {20, 209},
            {21, 219},
            {22, 229},
            {23, 239},
            {24, 249},
            {25, 259},
            {26, 269},
            {27, 279},
            {28, 289},
            {29, 299},
            {30, 309},
            {31, 319},
            {32, 329},
            {33, 339},
            {34, 349},
            {35, 359},
            {36, 369},
            {37, 379},
            {38, 389},
            {39, 399},
            {40, 409},
            {41, 419},
        };
    }
}
