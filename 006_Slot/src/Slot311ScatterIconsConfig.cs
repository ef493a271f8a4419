/*
 * Scatter settings: a delay of 150 for the icon animation sequence, the scatter ids, a type name
 * for each scatter-like id, and two tables of substitute ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons
{
    public class Slot311ScatterIconsConfig
    {
        public int IconsAnimationSequenceDelay { get; set; } = 150;
        
        public List<int> ScatterIcons { get; set; } = new List<int>
        {
            1, 14, 15, 16, 17, 18
        }; 
        /// <summary>
        /// Id 19 has a type name but is not in ScatterIcons.
        /// </summary>
        public Dictionary<int, string> IconTypeMappings { get; set; } = new Dictionary<int, string>()
        {
            {1, "Scatter"},
            {16, "Scatter"},
            {14, "StickyWildScatter"},
            {17, "StickyWildScatter"},
            {15, "AdditionalScatter"},
            {18, "AdditionalScatter"},
            {19, "StickyWildScatterRecovery"}
        };

        /// <summary>
        /// Only ids 1, 16, 14 and 17 have substitutes here; 15, 18 and 19 appear in
        /// IconTypeMappings but not in this table.
        /// </summary>
        public Dictionary<int, int> IconSubstituteMappings { get; set; } = new Dictionary<int, int>()
        {
            {1, 25},
            {16, 25},
            {14, 27},
            {17, 27},
        };

        /// <summary>
        /// The keys 2, 3, 5 and 8 are not scatter ids; each maps to its own substitute, from 28 to
        /// 31.
        /// </summary>
        public Dictionary<int, int> AdditionamScattersSubstituteMappings { get; set; } = new Dictionary<int, int>()
        {
            {2, 28},
            {3, 29},
            {5, 30},
            {8, 31}
        };
    }
}
