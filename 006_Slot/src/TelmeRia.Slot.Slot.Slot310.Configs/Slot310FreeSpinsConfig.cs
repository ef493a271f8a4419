/*
 * Free-spins settings with built-in defaults. Slot310ReelEngineComponent compares
 * HereBeMonstersEngineIndex with each engine index to choose the special reel engine.
 */
namespace TelmeRia.Slot.Slot.Slot310.Configs
{
    using System.Collections.Generic;

    public class Slot310FreeSpinsConfig
    {
        public int HereBeMonstersEngineIndex { get; set; } = 1;
        public IList<int> HereBeMonstersIconIds { get; set; } = new List<int> { 19, 20, 21, 22, 23 };
        public int NudgingVelocityByY { get; set; } = 500;
        /// <summary>
        /// The default WildId of 19 is also the first of the default HereBeMonstersIconIds.
        /// </summary>
        public int WildId { get; set; } = 19;
        public int SwitchingDelay { get; set; } = 1000;

        public IDictionary<int, int> FreeSpinsTypesMapping { get; set; } = new Dictionary<int, int>
        {
            { 1, 1 },
            { 2, 0 }
        };
    }
}
