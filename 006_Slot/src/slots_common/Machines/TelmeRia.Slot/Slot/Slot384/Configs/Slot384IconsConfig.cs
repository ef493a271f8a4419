/*
 * Icon id groups and bowl color tables for this slot. BowlIconMapping turns a bowl wild icon id
 * into its color, and IconFlyPathsMapping turns that color into the bowls it flies to, which is
 * how the fly animations use them.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384IconsConfig
    {
        public List<int> ScatterIcons { get; set; } = new List<int> { 1 };
        public List<int> RegularIcons { get; set; } = new List<int> { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
        public List<int> WildIcons { get; set; } = new List<int> { 2, 14, 15, 16, 17, 18, 19, 20 };
        /// <summary>
        /// This is WildIcons minus GoldWildIconId (2). The fake reels controller draws replacements
        /// for the gold wild from this list, so a replaced cell never gets 2 back as long as 2
        /// stays out of it.
        /// </summary>
        public List<int> WildIconsWithoutGold { get; set; } = new List<int> { 14, 15, 16, 17, 18, 19, 20 };
        public List<int> PriorityIconIds { get; set; } = new List<int> { 1, 2, 14, 15, 16, 17, 18, 19, 20 };
        public int GoldWildIconId = 2;
        
        public Dictionary<int, Slot384BowlColor> BowlIconMapping { get; } = new Dictionary<int, Slot384BowlColor>
        {
            { 14, Slot384BowlColor.Blue },
            { 15, Slot384BowlColor.Green },
            { 16, Slot384BowlColor.Red },
            { 17, Slot384BowlColor.GreenBlue },
            { 18, Slot384BowlColor.RedBlue },
            { 19, Slot384BowlColor.GreenRed },
            { 20, Slot384BowlColor.GreenRedBlue }
        };

        /// <summary>
        /// Every list holds only Blue, Green or Red, the only keys in the fly provider's hit
        /// toggle. A combined color such as GreenRed expands to two flights, Green then Red.
        /// </summary>
        public Dictionary<Slot384BowlColor, List<Slot384BowlColor>> IconFlyPathsMapping = new Dictionary<Slot384BowlColor, List<Slot384BowlColor>>
        {
            { Slot384BowlColor.Blue, new List<Slot384BowlColor>() { Slot384BowlColor.Blue } },
            { Slot384BowlColor.Green, new List<Slot384BowlColor>() { Slot384BowlColor.Green} },
            { Slot384BowlColor.Red, new List<Slot384BowlColor>() { Slot384BowlColor.Red }},
            { Slot384BowlColor.GreenBlue, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Blue } },
            { Slot384BowlColor.RedBlue, new List<Slot384BowlColor>(){ Slot384BowlColor.Red, Slot384BowlColor.Blue } },
            { Slot384BowlColor.GreenRed, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Red } },
            { Slot384BowlColor.GreenRedBlue, new List<Slot384BowlColor>() {  Slot384BowlColor.Green, Slot384BowlColor.Red,Slot384BowlColor.Blue } }
        };
    }
}
