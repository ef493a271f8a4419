/*
 * Computes jackpot ids for one side of the double respins from that side's bonus reel and leaves
 * the rest of the jackpot counting to the base class; each instance is bound to one tag, which
 * selects its bonus reel through the switcher config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess
{
    internal class Slot385DoubleRsJackpotCalculatorWithMultiplier : Slot385JackpotCalculatorWithMultiplierBase
    {
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _bonusReelEngineDoubleRsAggregationProvider;
        /// <summary>
        /// Tag is also the dictionary key in the aggregator, so two calculators with the same tag
        /// cannot both be registered there.
        /// </summary>
        public string Tag { get; }

        public Slot385DoubleRsJackpotCalculatorWithMultiplier(
            string tag,
            Slot356SlotSwitcherConfig switcherConfig,
            Slot356BonusReelEngineDoubleRsAggregationProvider bonusReelEngineDoubleRsAggregationProvider,
            IMultiEngineReelMapping reelMapping,
            IResponseProvider<SpinResponse> responseProvider,
            Slot385IconsExtractor iconsExtractor,
            JackpotIconsProvider jackpotIconsProvider)
            : base(reelMapping, responseProvider, switcherConfig, iconsExtractor, jackpotIconsProvider)
        {
            Tag = tag;
            _switcherConfig = switcherConfig;
            _bonusReelEngineDoubleRsAggregationProvider = bonusReelEngineDoubleRsAggregationProvider;
        }
        protected override IList<int> GetJackpotIconsFromBonusReel()
        {
            // Reads the view reels of the bonus reel mapped to this tag, extracts their jackpot
            // icons and maps each icon's drawable index to a jackpot id; the list keeps one entry
            // per extracted icon, so repeated ids stay repeated.
            var viewReels = _bonusReelEngineDoubleRsAggregationProvider.GetViewReels(_switcherConfig.BonusReelIdByTag[Tag]);
            return IconsExtractor.ExtractJackpotIcons(viewReels).Select(icon => JackpotIconsProvider.GetJackpotId(icon.DrawableIndex)).ToList();
        }
    }   
}
