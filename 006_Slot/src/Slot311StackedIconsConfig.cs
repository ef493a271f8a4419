/*
 * Stacked-icon settings for a slot 5 wide and 3 high, with a minimum stack of 3 by 3. They list
 * the ids that may stack, the wild ids, the ids excluded from stacking, and a table that turns ids
 * 14, 17 and 19 into 2.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;

namespace TelmeRia.Slot.Slot.Slot311.Config.StackedIcons
{
    public class Slot311StackedIconsConfig : ISlot282StackedIconsConfig, ISlot311ExceptStackedIconsConfig
    {
        public SizeDto MinimumStackSize { get; set; } = new SizeDto
        {
            Height = 3,
            Width = 3
        };
        
        public SizeDto SlotSize { get; set; } = new SizeDto
        {
            Height = 3,
            Width = 5
        };
        
        /// <summary>
        /// This property has no initializer and stays null unless assigned, unlike the landing
        /// table in the separate landing-icons config.
        /// </summary>
        public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; }
        /// <summary>
        /// All three keys map to 2, which is also the first entry in WildIcons and StackedIcons.
        /// </summary>
        public IDictionary<int, int> ReplaceIconsTypes { get; set; } = new Dictionary<int, int>
        {
            {14, 2},
            {17, 2},
            {19, 2}
        };
        
        public IList<int> WildIcons { get; set; } = new List<int> 
        {
            2,
            19
        };
        
        public IList<int> StackedIcons { get; set; } = new List<int> 
        {
            2,
            3,
            4,
            5,
            6,
            7,
            8
        };
        
        /// <summary>
        /// No id appears both here and in StackedIcons. Id 17 is in neither list and reaches 2 only
        /// through ReplaceIconsTypes.
        /// </summary>
        public IList<int> ExceptedIcons { get; set; } = new List<int> 
        {
            1,
            9,
            10,
            11,
            12,
            13,
            14,
            15,
            16,
            18
        };
    }
}
