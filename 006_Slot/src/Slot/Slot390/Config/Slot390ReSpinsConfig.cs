/*
 * Maps each re-spin mode id to the bowl colours active in that mode. Ids 1 to 3 are the single
 * colours, 4 to 6 the pairs, and 7 all three. These ids match the seven modes for which
 * Slot390RespinsFakeReelsConfig builds reels.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Progression;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390ReSpinsConfig
    {
        public const int GreenRsId = 1;
        public const int BlueRsId = 2;
        public const int RedRsId = 3;
        public const int GreenBlueRsId = 4;
        public const int GreenRedRsId = 5;
        public const int BlueRedRsId = 6;
        public const int GreenBlueRedRsId = 7;
        
        /// <summary>
        /// Reading an id outside 1 to 7 through the indexer throws, so callers handling unknown ids
        /// need TryGetValue.
        /// </summary>
        public static Dictionary<int, List<BowlColors>> ReSpinIdToColorType = new Dictionary<int, List<BowlColors>>
        {
            { GreenRsId, new List<BowlColors> { BowlColors.GreenBowl } },
            { BlueRsId, new List<BowlColors> { BowlColors.BlueBowl } },
            { RedRsId, new List<BowlColors> { BowlColors.RedBowl } },
    
            { GreenBlueRsId, new List<BowlColors> { BowlColors.GreenBowl, BowlColors.BlueBowl } },
            { GreenRedRsId, new List<BowlColors> { BowlColors.GreenBowl, BowlColors.RedBowl } },
            { BlueRedRsId, new List<BowlColors> { BowlColors.BlueBowl, BowlColors.RedBowl } },
    
            { GreenBlueRedRsId, new List<BowlColors>
            {
                BowlColors.GreenBowl,
                BowlColors.BlueBowl,
                BowlColors.RedBowl
            } }
        };
    }
}
