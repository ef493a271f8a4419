/*
 * Turns a re-spin server response into Slot390MaasSpinModel. ConvertObject creates a model and
 * fills it through Map. Map copies the route and the transposed reels, then reads each optional
 * block only when it is present: win info, balance, the first re-spin counter, combinations,
 * sticky icons, milestones, jackpot counters, multipliers, mystery icons and the social jackpot.
 * Milestone handling also reads the milestones configuration from the current start-game model, so
 * a start-game response must already have been converted before a re-spin with milestones is
 * mapped.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using Monosyne.Ext;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using System.Linq;
using TelmeRia.Slot.Slot.Slot390.Mystery;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MaasReSpinRouteProvider : IProvider<Slot390MaasReSpinResponse, Slot390MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot354PositionsProvider _positionsProvider;
        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameProvider;
        private readonly ISlot390MilestoneConverter _milestoneConverter;
        private readonly ISlotMysteryIconProvider _slotMysteryIconProvider;
        private readonly ISlot390MysteryIconReplacer _mysteryRevert;

        public Slot390MaasReSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider,
            ISlot354PositionsProvider positionsProvider, ISlot390LockedRowsProvider lockedRowsProvider,
            IResponseProvider<Slot390StartGameModel> startGameProvider, ISlot390MilestoneConverter milestoneConverter,
            ISlotMysteryIconProvider slotMysteryIconProvider, ISlot390MysteryIconReplacer mysteryRevert)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _positionsProvider = positionsProvider;
            _lockedRowsProvider = lockedRowsProvider;
            _startGameProvider = startGameProvider;
            _milestoneConverter = milestoneConverter;
            _slotMysteryIconProvider = slotMysteryIconProvider;
            _mysteryRevert = mysteryRevert;
        }

        public Slot390MaasSpinModel ConvertObject(Slot390MaasReSpinResponse obj)
        {
            var target = new Slot390MaasSpinModel();

            Map(obj, target);

            return target;
        }

        public void Map(Slot390MaasReSpinResponse source, Slot390MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            // Win amount, win type and balance keep their defaults when their blocks are missing,
            // unlike the free-spin route, which reads them unchecked.
            if (source.WinInfo != null)
            {
                target.WinAmount = source.WinInfo.WinAmount;
            }

            if (source.WinType != null)
            {
                target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            }

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            // Re-spin wins go to AccumulatedWin rather than FreeSpinAccumulatedWin. A missing
            // block gives 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;

            target.WinLines = new List<Line>();
            // Only the first counter is read. For example, counters {Current 2, Total 3} then
            // {Current 1, Total 5} give ReSpinCount 2 and ReSpinTotalAmount 3. An absent or empty
            // list leaves both counts unset.
            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                var counter = source.ReSpins.Counters.ElementAt(0);

                target.ReSpinCount = counter.CurrentAmount;
                target.ReSpinTotalAmount = counter.TotalAmount;
            }
            // A missing RespinMode block gives mode id 0.
            target.RespinMode = source.RespinMode?.Id ?? 0;

            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }

            if (source.Milestones != null)
            {
                target.Milestones = _milestoneConverter.Convert(source.Milestones);
                // Locked rows are derived from the thresholds computed here, so these steps must
                // keep this order.
                target.RespinRowThresholds = _milestoneConverter.GetRespinRowMilestone(source.Milestones);
                // _startGameProvider.Current is read without a check, so it must already hold a
                // start-game model.
                target.LockedRows = _lockedRowsProvider.GetLockedRows(
                    _startGameProvider.Current.MilestonesConfiguration,
                    target.RespinRowThresholds
                );
            }

            // ToDictionary throws if two counters share a Position. A missing block at either
            // level leaves JackpotCounters null rather than empty.
            target.JackpotCounters = source.JackpotCounters?.JackpotCounters?.ToDictionary(c => c.Position, c => c.Counter);
            
            target.GreenMultipliers = source.GreenMultipliers?.GreenMultipliers;
            
            // The same rule applies here, keyed by Row: duplicate rows throw, and a missing block
            // gives null.
            target.RowMultipliers = source.RowMultipliers?.RowMultipliers?.ToDictionary(c => c.Row, c => c.Multiplier);
            
            if (source.MysteryIcon != null)
            {
                target.MysteryIconReplacements = _slotMysteryIconProvider.Convert(source.MysteryIcon);
                _mysteryRevert.RevertMysteryIcon(target.ViewReels, target.MysteryIconReplacements.IconReplacements);
            }

            // Wheel prize data is assigned as is, without conversion.
            target.WheelPrizes = source.WheelPrizes;
            target.WheelPrizeWon = source.WheelPrizeWon;

            // Only the first social jackpot is kept. A null or empty list leaves SocialJackpot
            // untouched.
            if (source.SocialJackpot != null && !source.SocialJackpot.SocialJackpots.IsNullOrEmpty())
            {
                target.SocialJackpot = source.SocialJackpot.SocialJackpots.FirstOrDefault();
            }
        }
    }
}
