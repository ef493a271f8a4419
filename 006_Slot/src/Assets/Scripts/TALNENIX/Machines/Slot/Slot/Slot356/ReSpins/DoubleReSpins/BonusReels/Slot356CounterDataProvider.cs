/*
 * Computes how many more sticky icons the bonus reel needs: the configured IconsCountToWin minus
 * the sticky icons now found in the mode engines' view reels. For example, a target of 6 with 4
 * sticky icons gives 2.
 */
using System.Linq;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Jackpot;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    internal class Slot356CounterDataProvider
    {
        private readonly DefaultModeEnginesProvider _modeEnginesProvider;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly Slot317BonusReelConfig _bonusReelConfig;

        public Slot356CounterDataProvider(DefaultModeEnginesProvider modeEnginesProvider,
                                      ISlot317IconsExtractor iconsExtractor,
                                      Slot317BonusReelConfig bonusReelConfig)
        {
            _modeEnginesProvider = modeEnginesProvider;
            _iconsExtractor = iconsExtractor;
            _bonusReelConfig = bonusReelConfig;
        }

        public int GetCounterValue()
        {
            return _bonusReelConfig.IconsCountToWin - GetStickedIconsCount();
        }

        private int GetStickedIconsCount()
        {
            var viewReels = _modeEnginesProvider.ViewReels;
            // The view reels are read on each call, so the count reflects the reels at the moment
            // of the call.
            return _iconsExtractor.ExtractStickyIcons(viewReels).Count();
        }
    }
}
