/*
 * Supplies the fixed object, sound and particle names that a random-feature panel looks up. Only
 * the panel name depends on the reel index given at construction.
 */
using TelmeRia.Slot.Components.RandomFeature.Panel;

namespace TelmeRia.Slot.Slot.Slot205.Bugs {
    
    internal class Slot205FeaturePanelNameConvention : IRandomFeaturePanelNameConvention {

        private readonly int _reelIndex;

        public string CellNamePattern => "nest_{0}";

        public string ItemNamePattern => "bug_{0}";

        /// <summary>
        /// Reel index 2 gives reel_2_bugs, while every other name is the same for all reels.
        /// </summary>
        public string FeaturePanelName => string.Format("reel_{0}_bugs", _reelIndex);

        public string MovingSoundName => "crawling_sound";

        public string TriggeringSoundName => "trigger_sound";

        public string ItemTriggerParticlesName => "prize_particle";

        public string StartPointName => "start";

        public string EndPointName => "end";
        
        public Slot205FeaturePanelNameConvention(int reelIndex) {
            _reelIndex = reelIndex;
        }
    }

}
