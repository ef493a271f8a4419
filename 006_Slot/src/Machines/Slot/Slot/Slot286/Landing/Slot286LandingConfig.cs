/*
 * Default engine groups and replacement symbols for Slot286LandingAnimationComponent: engines 3,
 * 5, 6 and 7 show icon 18, and engines 1 and 4 show icon 13.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.Landing
{
    public class Slot286LandingConfig
    {
        public IList<int> GoldEngines { get; set; } = new List<int>
        {
            3,
            5,
            6,
            7,
        };

        public int GoldSymbol { get; set; } = 18;

        /// <summary>
        /// The landing component checks GoldEngines first, so an engine listed in both groups is
        /// treated as gold.
        /// </summary>
        public IList<int> BlueEngines { get; set; } = new List<int>
        {
            1,
            4,
        };

        public int BlueSymbol { get; set; } = 13;
    }
}
