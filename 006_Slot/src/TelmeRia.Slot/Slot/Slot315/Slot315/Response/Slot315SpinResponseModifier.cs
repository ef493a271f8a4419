/*
 * Shifts icon ids in the spin response's view reels in place. Every cell on the small reel gets
 * SmallIconOffset added, and every cell on each reel in RightReelsIds gets RightIconOffset. A reel
 * listed in both places gets both offsets. Calling Modify twice on one response shifts every cell
 * twice.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.Slot.Slot315.Config;

namespace TelmeRia.Slot.Slot.Slot315.Response
{
    public class Slot315SpinResponseModifier : ISpinResponseModifier
    {
        private readonly Slot315ExtendedReelConfig _config;

        public Slot315SpinResponseModifier(Slot315ExtendedReelConfig config)
        {
            _config = config;
        }

        public void Modify(SpinResponse response)
        {
            for (var i = 0; i < response.ViewReels[_config.SmallReelId].Count; i++)
            {
                // For example, icon 3 with an offset of 20 becomes 23.
                response.ViewReels[_config.SmallReelId][i] += _config.SmallIconOffset;
            }

            foreach (var reelId in _config.RightReelsIds)
            {
                for (var i = 0; i < response.ViewReels[reelId].Count; i++)
                {
                    response.ViewReels[reelId][i] += _config.RightIconOffset;
                }
            }
        }
    }
}
