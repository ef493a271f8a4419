/*
 * Supplies the data the double re-spin end-of-round win step needs: which slot, left or right, is
 * processed first, the cash win of one slot, whether the mega jackpot icon landed, and each slot's
 * bonus reel multiplier. The order comes from the current spin response's grid win process order.
 * Slot ids and bonus reel ids come from the switcher config, and cell positions from the reel
 * config. The tags "left" and "right" are the keys every method works with. The multiplier lookup
 * throws KeyNotFoundException for any other tag, while the mega jackpot check treats any tag other
 * than "left" as right.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using TelmeRia.Shared.Slot.SlotMode;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.Providers
{
    internal class Slot385DoubleRsWinDataProvider : ISlot356DoubleRsWinDataProvider
    {
        private readonly DefaultModeEngineAggregationProvider _reelEngineAggregationProvider;
        private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _bonusReelEngineDoubleRsAggregationProvider;
        private readonly Slot385IconsExtractor _iconsExtractor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly Slot356DoubleRsReelConfig _rsReelConfig;
        private readonly Slot356IconsConfig _iconsConfig;

        /// <summary>
        /// Returned by GetBonusReelMultiplier when a slot's bonus reel is not active, so that
        /// slot's win is left unscaled.
        /// </summary>
        public const int DefaultMultiplier = 1;

        /// <summary>
        /// Maps each tag to the condition that tells whether that slot is currently filled; the map
        /// is built once in the constructor and read on every multiplier request.
        /// </summary>
        public IDictionary<string, ICondition> BonusReelActiveConditionByTag { get; }

        public Slot385DoubleRsWinDataProvider(
            DefaultModeEngineAggregationProvider reelEngineAggregationProvider,
            Slot356BonusReelEngineDoubleRsAggregationProvider bonusReelEngineDoubleRsAggregationProvider,
            Slot385IconsExtractor iconsExtractor,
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

            var isCurrentLeftSlotFilledCondition = conditionProvider.GetCondition<ICondition>("IsCurrentLeftSlotFilled");
            var isCurrentRightSlotFilledCondition = conditionProvider.GetCondition<ICondition>("IsCurrentRightSlotFilled");
            BonusReelActiveConditionByTag = new Dictionary<string, ICondition>
            {
                {"left", isCurrentLeftSlotFilledCondition},
                {"right", isCurrentRightSlotFilledCondition}
            };
        }

        /// <summary>
        /// If the first index in the response's grid win process order is 0, the pair is (left,
        /// right); any other first index gives (right, left), so an order starting with 1 has the
        /// right slot processed first. First() throws on an empty order.
        /// </summary>
        public (Slot356WinProcessModel, Slot356WinProcessModel) GetWinData()
        {
            if (_responseProvider.Current.GetGridWinProcessOrder().Indexes.First() == 0)
            {
                var firstModel = new Slot356WinProcessModel
                {
                    SlotTag = "left",
                    RsSlotId = _switcherConfig.DoubleReSpinsSlotLeftId
                };
                var secondModel = new Slot356WinProcessModel
                {
                    SlotTag = "right",
                    RsSlotId = _switcherConfig.DoubleReSpinsSlotRightId
                };
                return (firstModel, secondModel);
            }
            else
            {
                var firstModel = new Slot356WinProcessModel
                {
                    SlotTag = "right",
                    RsSlotId = _switcherConfig.DoubleReSpinsSlotRightId
                };
                var secondModel = new Slot356WinProcessModel
                {
                    SlotTag = "left",
                    RsSlotId = _switcherConfig.DoubleReSpinsSlotLeftId
                };
                return (firstModel, secondModel);
            }
        }
        
        /// <summary>
        /// Reads the visible reels of the given slot from the default-mode engine aggregation, then
        /// lets the icons extractor total that slot's cash icons with their multipliers.
        /// </summary>
        public double GetRsSingleSlotWinAmount(int slotId)
        {
            var viewReels = _reelEngineAggregationProvider.GetViewReels(slotId);
            return _iconsExtractor.GetWinFromCashIconsWithMultiplier(viewReels);
        }

        /// <summary>
        /// Checks one cell on the middle line: for "left" it is the last reel of the left slot, for
        /// any other tag the last reel of the whole grid. With LeftSlotReelCount 5 and ReelCount
        /// 10, left checks reel index 4 and right checks reel index 9.
        /// </summary>
        public bool IsMegaJackpotWin(string tag)
        {
            if (tag == "left")
            {
                return _responseProvider.Current.ViewReels[_rsReelConfig.LeftSlotReelCount - 1][_rsReelConfig.MiddleLine] ==
                       _iconsConfig.MegaJpBonusIconId;
            }

            return _responseProvider.Current.ViewReels[_rsReelConfig.ReelCount - 1][_rsReelConfig.MiddleLine] ==
                   _iconsConfig.MegaJpBonusIconId;
        }

        /// <summary>
        /// Finds the slot's bonus reel by tag. The multiplier is read from that reel's icons only
        /// if the slot's filled condition holds; otherwise the result is 1.
        /// </summary>
        public int GetBonusReelMultiplier(string tag)
        {
            var viewReels =
                _bonusReelEngineDoubleRsAggregationProvider.GetViewReels(_switcherConfig.BonusReelIdByTag[tag]);

            if (!BonusReelActiveConditionByTag[tag].IsSatisfied())
            {
                return DefaultMultiplier;
            }

            return _iconsExtractor.GetMultiplierFromIcons(viewReels);
        }
    }
}
