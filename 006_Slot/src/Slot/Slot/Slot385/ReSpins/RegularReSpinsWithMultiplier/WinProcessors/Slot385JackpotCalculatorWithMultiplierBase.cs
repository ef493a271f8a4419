/*
 * Counts jackpot icons per jackpot id for a slot mode's engines and applies per-line multipliers.
 * It cuts each engine's view reels out of the current spin response through the reel mapping. It
 * extracts the jackpot icons and the scatter multiplier per line, then repeats each line's jackpot
 * icons by that line's multiplier. Subclasses add the jackpot ids from the bonus reel. The result
 * maps each jackpot id to how many times it occurs, sorted by id.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors
{
    internal abstract class Slot385JackpotCalculatorWithMultiplierBase
    {
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotSwitcherEngineConfig _switcherConfig;
        protected readonly Slot385IconsExtractor IconsExtractor;
        protected readonly JackpotIconsProvider JackpotIconsProvider;

        protected Slot385JackpotCalculatorWithMultiplierBase(
            IMultiEngineReelMapping reelMapping, 
            IResponseProvider<SpinResponse> responseProvider, 
            ISlotSwitcherEngineConfig switcherConfig, 
            Slot385IconsExtractor iconsExtractor, 
            JackpotIconsProvider jackpotIconsProvider)
        {
            _reelMapping = reelMapping;
            _responseProvider = responseProvider;
            _switcherConfig = switcherConfig;
            IconsExtractor = iconsExtractor;
            JackpotIconsProvider = jackpotIconsProvider;
        }
        
        public IDictionary<int, int> GetJackpotCountByJackpotId(int mode)
        {
            var jackpotIcons = GetJackpotIcons(mode);
            var multiplierIcons = GetMultiplierIcons(mode);

            var icons = jackpotIcons;
            // With no multiplier lines the jackpot icons are counted once each; view reels are
            // extracted separately for the jackpot and multiplier lookups, both from the current
            // response.
            if (!multiplierIcons.IsNullOrEmpty())
            {
                icons = GetMultipliedJackpotIcons(jackpotIcons, multiplierIcons);
            }
            // Each icon becomes its jackpot id through the drawable index, so repeated icons from
            // the multiplier step count repeatedly.
            var jackpotIds = icons.Select(p => JackpotIconsProvider.GetJackpotId(p.DrawableIndex)).ToList();
            jackpotIds.AddRange(GetJackpotIconsFromBonusReel());
            var uniqueIds = new HashSet<int>(jackpotIds);
            // A SortedDictionary keeps the ids in ascending order; each count is found by scanning
            // the full id list once per distinct id.
            var result = new SortedDictionary<int, int>();
            foreach (var id in uniqueIds)
            {
                result.Add(id, jackpotIds.Count(j => j == id));
            }
            return result;
        }

        /// <summary>
        /// Groups jackpot icons by their line and appends each group multiplier times, e.g. two
        /// icons on a line with multiplier 3 become six entries. A multiplier of 0 drops the line.
        /// A negative one makes Enumerable.Repeat throw. Lines without a multiplier entry are kept
        /// once.
        /// </summary>
        private List<IconIndex> GetMultipliedJackpotIcons(
            IEnumerable<IconIndex> jackpotIcons, IDictionary<int, int> multiplierIconsByLine)
        {
            var iconsByLine = jackpotIcons.GroupBy(i => i.Line);
            var updatedJackpotIcons = new List<IconIndex>();
            foreach (var rowGroup in iconsByLine)
            {
                if (multiplierIconsByLine.TryGetValue(rowGroup.Key, out var multiplier))
                {
                    updatedJackpotIcons.AddRange(
                        Enumerable.Repeat(rowGroup.ToList(), multiplier).SelectMany(x => x).ToList());
                }
                else
                {
                    updatedJackpotIcons.AddRange(rowGroup.ToList());
                }
            }

            return updatedJackpotIcons;
        }

        private List<IconIndex> GetJackpotIcons(int mode)
        {
            return IconsExtractor.ExtractJackpotIconsWithPosition(GetViewReels(mode));
        }
        
        private IDictionary<int, int> GetMultiplierIcons(int mode)
        {
            return IconsExtractor.ExtractScatMultiplierIconsWithPositionByLines(GetViewReels(mode));
        }

        /// <summary>
        /// Builds one view-reel grid per engine index configured for the mode, in the order the
        /// indexes are returned.
        /// </summary>
        private List<List<List<int>>> GetViewReels(int mode)
        {
            var indexes = _switcherConfig.GetModeEngineIndexes(mode);
            var regularJpViewReels = indexes.Select(x => ExtractViewReelsForEngine(_responseProvider.Current, x)).ToList();
            return regularJpViewReels;
        }
        
        /// <summary>
        /// Supplies jackpot ids from the bonus reel, one entry per icon, added to the counts
        /// without any line multiplier.
        /// </summary>
        protected abstract IList<int> GetJackpotIconsFromBonusReel();

        /// <summary>
        /// The engine index selects a reel mapping, which cuts that engine's part out of the
        /// response's combined view reels.
        /// </summary>
        private List<List<int>> ExtractViewReelsForEngine(SpinResponse response, int engineIndex)
        {
            return _reelMapping.ReelMappings[engineIndex].ExtractSubViewReels(response.ViewReels);
        }
    }
}
