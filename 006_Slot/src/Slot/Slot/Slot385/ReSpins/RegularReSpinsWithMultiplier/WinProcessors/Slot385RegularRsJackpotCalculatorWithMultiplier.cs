/*
 * Counts jackpots for regular re-spins with a multiplier by adding the bonus reel's jackpot icons
 * to the base calculator's line-based counts. The bonus reel's current view reels come from its
 * engine provider. Each jackpot icon found there is turned into its jackpot id, and these ids are
 * counted without any line multiplier.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors
{
    internal class Slot385RegularRsJackpotCalculatorWithMultiplier : Slot385JackpotCalculatorWithMultiplierBase
    {
        private readonly Slot317BonusReelEngineProvider _bonusReelEngineProvider;
        
        public Slot385RegularRsJackpotCalculatorWithMultiplier(
            IMultiEngineReelMapping reelMapping, 
            Slot317BonusReelEngineProvider bonusReelEngineProvider, 
            IResponseProvider<SpinResponse> responseProvider, 
            ISlotSwitcherEngineConfig switcherConfig, 
            Slot385IconsExtractor iconsExtractor, 
            JackpotIconsProvider jackpotIconsProvider)
            : base(reelMapping, responseProvider, switcherConfig, iconsExtractor, jackpotIconsProvider)
        {
            _bonusReelEngineProvider = bonusReelEngineProvider;
        }

        /// <summary>
        /// Returns one id per jackpot icon on the bonus reel, so two icons of the same jackpot add
        /// 2 to that id's count; with no jackpot icons the list is empty.
        /// </summary>
        protected override IList<int> GetJackpotIconsFromBonusReel()
        {
            var viewReels = _bonusReelEngineProvider.ViewReels;
            // Uses ExtractJackpotIcons rather than the positional variant, since only the drawable
            // index is needed to resolve the id here.
            var jpIcons = IconsExtractor.ExtractJackpotIcons(viewReels);
            var jpIds = new List<int>();

            foreach (var icon in jpIcons)
            {
                var id = JackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
                jpIds.Add(id);
            }

            return jpIds;
        }
    }
}
