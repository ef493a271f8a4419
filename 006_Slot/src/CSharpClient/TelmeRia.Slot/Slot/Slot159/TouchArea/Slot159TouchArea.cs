/*
 * Cheat touch area for this slot that ignores the engine and the touch and always reports the
 * fixed reel index.
 */
using TelmeRia.Slot.CheatArea.Area;
using Monosyne;
using Monosyne.Input;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot159.TouchArea
{
    public class Slot159TouchArea : global::TelmeRia.Slot.CheatArea.Area.TouchArea
    {
        /// <summary>
        /// The reel index returned for every touch.
        /// </summary>
        private const int ConfigReelIndex = 2;

        public Slot159TouchArea(Game game, IReelsConfig reelsConfig, IEventAggregator eventAggregator)
            : base(game, reelsConfig, eventAggregator)
        {
        }

        protected override int GetReelIndex(int engine, Touch touch)
        {
            return ConfigReelIndex;
        }
    }
}
