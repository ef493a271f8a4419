/*
 * Decides whether a mega jackpot anticipation is due for a mode. It gathers the current spin's
 * view grids for every engine of that mode and counts how many cells hold sticky icons, where
 * jackpot, small sticky and big sticky icons all count as sticky. Anticipation is due when exactly
 * one cell is left without one.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Slot.Slot.Slot305.Config;

namespace TelmeRia.Slot.Slot.Slot305.Jackpot
{
    internal class Slot305MegaJackpotAnticipatorHelper
    {
        private readonly Slot305IconsConfig _iconsConfig;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly ISlot252SlotSwitcherConfig _switcherConfig;

        public Slot305MegaJackpotAnticipatorHelper(Slot305IconsConfig iconsConfig,
            IMultiEngineReelMapping reelMapping, 
            IResponseProvider<SpinResponse> responseProvider,
            ISlot252SlotSwitcherConfig switcherConfig,
            JackpotIconsProvider jackpotIconsProvider)
        {
            _iconsConfig = iconsConfig;
            _reelMapping = reelMapping;
            _responseProvider = responseProvider;
            _switcherConfig = switcherConfig;
            _jackpotIconsProvider = jackpotIconsProvider;
        }

        public bool IsNeedAnticipation(int mode)
        {
            // Jackpot icons count as sticky here together with both configured sticky icon sets.
            var stickyIconsIds = _jackpotIconsProvider.JackpotIcons
                .Concat(_iconsConfig.SmallStickyIconsIds)
                .Concat(_iconsConfig.BigStickyIconsIds)
                .ToList();

            var viewReels = _switcherConfig
                .GetModeEngineIndexes(mode)
                .Select(_ => ExtractViewReelsForEngine(_responseProvider.Current, _))
                .ToList();

            // Each grid's size is its reel count times the height of its first reel, so every reel
            // is taken to be as tall as the first. An engine with no reels makes First throw.
            var totalSize = viewReels.Sum(_ => _.Count * _.First().Count);

            // True only at exactly one cell short. Example: one 5×3 grid has 15 cells, so 14
            // sticky matches give true, while 13 or 15 give false.
            return viewReels
                .Select(x => x.Find(stickyIconsIds))
                .SelectMany(x => x)
                .ToList()
                .Count == totalSize - 1;
        }

        private List<List<int>> ExtractViewReelsForEngine(SpinResponse response, int engineIndex)
        {
            return _reelMapping.ReelMappings[engineIndex].ExtractSubViewReels(response.ViewReels);
        }
    }
}
