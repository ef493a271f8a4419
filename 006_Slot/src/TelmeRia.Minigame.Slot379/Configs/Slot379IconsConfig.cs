/*
 * Icon id groups and animation engine index lists with defaults: scatter 1, wild 2, regular 3 to
 * 12, mystery 14, empty 15 and watermark icons 16 to 20. The main config replaces the whole object
 * from its "icons" section when Load runs.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379IconsConfig
    {
        public List<int> ScatterIcons { get; set; } = new() { 1 };
        
        /// <summary>
        /// Single-value form of ScatterIcons; the two are separate properties, so changing one does
        /// not change the other.
        /// </summary>
        public int ScatterIcon { get; set; } = 1;
        
        public List<int> RegularIcons { get; set; } = new()
        {
            3, 
            4,
            5,
            6,
            7,
            8,
            9,
            10,
            11,
            12
        };
        
        public List<int> WildIcons { get; set; } = new() { 2 };
        
        public List<int> PriorityIconIds { get; set; } = new() { 1, 2 };
        
        public int MysteryIcon { get; set; } = 14;
        
        /// <summary>
        /// The album reel sets use the literal values 1 and 15 rather than these properties, so
        /// changing EmptyIcon or ScatterIcon does not reach them.
        /// </summary>
        public int EmptyIcon { get; set; } = 15;
        
        /// <summary>
        /// Range(0, 24) yields 24 indexes, 0 to 23, one fewer than the 25 regular engines in the
        /// params config.
        /// </summary>
        public int[] LandingAnimatedEnginesIndexes { get; set; } = Enumerable.Range(0, 24).ToArray();
        
        public List<int> LandingAnimatedEngineIndexesBaseGame { get; set; } = new() { 10, 11, 12, 13, 14 };
        
        public List<int> WatermarksIcons { get; set; } = new() { 16, 17, 18, 19, 20 };
    }
}
