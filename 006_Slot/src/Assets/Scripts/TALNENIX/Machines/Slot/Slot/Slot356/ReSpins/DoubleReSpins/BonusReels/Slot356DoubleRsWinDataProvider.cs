/*
 * Answers the double re-spin win questions for the left and right slots: whether each bonus reel
 * is active, in which order the two slots come, how much a slot won from cash icons, whether the
 * mega jackpot bonus icon landed, and which multiplier a bonus reel gives. Activity comes from two
 * named conditions fetched once at construction. The other answers are read from the current spin
 * response, the mode engine view reels and the bonus reel view reels.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot356.Configs;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    internal class Slot356DoubleRsWinDataProvider : ISlot356DoubleRsWinDataProvider
    {
        /// <summary>
        /// This multiplier is returned when the tag's bonus reel is not active.
        /// </summary>
        public const int DefaultMultiplier = 1;

        public IDictionary<string, ICondition> BonusReelActiveConditionByTag { get; }

        private readonly DefaultModeEngineAggregationProvider _reelEngineAggregationProvider;
        private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _bonusReelEngineDoubleRsAggregationProvider;
        private readonly ISlot317IconsExtractor _iconsExtractor;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356DoubleRsReelConfig _rsReelConfig;
        private readonly Slot356IconsConfig _iconsConfig;

        public Slot356DoubleRsWinDataProvider(DefaultModeEngineAggregationProvider reelEngineAggregationProvider,
                                              Slot356BonusReelEngineDoubleRsAggregationProvider bonusReelEngineDoubleRsAggregationProvider,
                                              ISlot317IconsExtractor iconsExtractor, 
                                              IResponseProvider<SpinResponse> responseProvider, 
                                              Slot356SlotSwitcherConfig switcherConfig,
                                              Slot356DoubleRsReelConfig rsReelConfig, 
                                              Slot356IconsConfig iconsConfig, 
                                              IConditionProvider conditionProvider)
        {
            _reelEngineAggregationProvider = reelEngineAggregationProvider;
            _bonusReelEngineDoubleRsAggregationProvider = bonusReelEngineDoubleRsAggregationProvider;
            _iconsExtractor = iconsExtractor;
            _responseProvider = responseProvider;
            _switcherConfig = switcherConfig;
            _rsReelConfig = rsReelConfig;
            _iconsConfig = iconsConfig;

            var bonusReelLeftSlotActiveCondition = conditionProvider.GetCondition<ICondition>("IsCurrentLeftSlotFilled");
            var bonusReelRightSlotActiveCondition = conditionProvider.GetCondition<ICondition>("IsCurrentRightSlotFilled");

            // Only "left" and "right" are keys here, so any other tag throws when this dictionary
            // is indexed.
            BonusReelActiveConditionByTag = new Dictionary<string, ICondition>
            {
                { "left", bonusReelLeftSlotActiveCondition },
                { "right", bonusReelRightSlotActiveCondition }
            };
        }

        public (Slot356WinProcessModel, Slot356WinProcessModel) GetWinData()
        {
            // The first entry of the response's grid win process order picks the tuple order: 0
            // puts left first, and any other value puts right first. An empty Indexes list makes
            // First throw.
            if (_responseProvider.Current.GetGridWinProcessOrder().Indexes.First() == 0)
            {
                var left = new Slot356WinProcessModel
                {
                    SlotTag = "left",
                    RsSlotId = _switcherConfig.DoubleReSpinsSlotLeftId
                };

                var right = new Slot356WinProcessModel
                {
                    SlotTag = "right",
                    RsSlotId = _switcherConfig.DoubleReSpinsSlotRightId
                };

                return (left, right);
            }
            var right1 = new Slot356WinProcessModel
            {
                SlotTag = "right",
                RsSlotId = _switcherConfig.DoubleReSpinsSlotRightId
            };

            var left1 = new Slot356WinProcessModel
            {
                SlotTag = "left",
                RsSlotId = _switcherConfig.DoubleReSpinsSlotLeftId
            };

            return (right1, left1);
        }

        public double GetRsSingleSlotWinAmount(int slotId)
        {
            var viewReels = _reelEngineAggregationProvider.GetViewReels(slotId);
            // The win is computed from the cash icons on that slot's own view reels, looked up by
            // slot id.
            return _iconsExtractor.GetWinFromCashIcons(viewReels);
        }

        public bool IsMegaJackpotWin(string tag)
        {
            // Reads the middle line of the last column of each slot in the response view reels:
            // column LeftSlotReelCount - 1 for left and ReelCount - 1 otherwise. With
            // LeftSlotReelCount 5 and ReelCount 10, that is column 4 or column 9. Any tag other
            // than "left" is treated as right.
            return tag == "left" ?
                    _responseProvider.Current.ViewReels[_rsReelConfig.LeftSlotReelCount - 1][_rsReelConfig.MiddleLine] == _iconsConfig.MegaJpBonusIconId :
                    _responseProvider.Current.ViewReels[_rsReelConfig.ReelCount - 1][_rsReelConfig.MiddleLine] == _iconsConfig.MegaJpBonusIconId;
        }

        public int GetBonusReelMultiplier(string tag)
        {
            // The view reels are fetched even when the reel is inactive, so the tag must map to a
            // bonus reel id and a provider either way.
            var bonusReelViewReels = _bonusReelEngineDoubleRsAggregationProvider.GetViewReels(_switcherConfig.BonusReelIdByTag[tag]);         
            return BonusReelActiveConditionByTag[tag].IsSatisfied() ? _iconsExtractor.GetMultiplierFromIcons(bonusReelViewReels) : DefaultMultiplier;
        }
    }
}
