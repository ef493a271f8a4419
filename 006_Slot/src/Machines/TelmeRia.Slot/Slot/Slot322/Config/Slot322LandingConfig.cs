/*
 * Sorts icon ids into Hi, Mid and Low landing tiers. The Low tier combines the kite ids and the
 * dragon ids that also appear in Slot322Config.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot322.Config
{
    public class Slot322LandingConfig : ILandingIconsConfig
    {
        /// <summary>
        /// An id that is in none of the lists belongs to no landing tier.
        /// </summary>
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; } =
            new Dictionary<LandingIconType, IList<int>>()
            {
                {LandingIconType.Hi, new List<int>{ 1, 20 } },
                {LandingIconType.Mid, new List<int> { 21, 22 } },
                {LandingIconType.Low, new List<int>
                    {
                        //kite
                        23, 24, 25, 26,
                        //drag
                        14, 15, 42, 43, 44, 45, 46, 47, 48, 49
                    }
                }
            };
    }
}
