/*
 * Builds the client spin model from the server's spin response. Injected converters handle the
 * game field, win combinations, milestones, respin counters, mystery icons and sticky icons. Null
 * optional sections are skipped and leave the matching target fields untouched. The jackpot
 * counter, multiplier and wheel fields are assigned every time, and are null when absent. Some
 * steps depend on others: win lines need the reel count taken from the converted reels, and locked
 * rows need the respin thresholds read from milestones.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Mystery;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MaasSpinRouteProvider : IProvider<Slot390MaasSpinResponse, Slot390MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot390MilestoneConverter _milestoneConverter;
        private readonly ISlotMysteryIconProvider _slotMysteryIconProvider;
        private readonly ISlot390MysteryIconReplacer _mysteryRevert;
        private readonly ISlot354PositionsProvider _positionsProvider;
        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameProvider;

        public Slot390MaasSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ISlot390MilestoneConverter milestoneConverter,
            ISlotMysteryIconProvider slotMysteryIconProvider,
            ISlot390MysteryIconReplacer mysteryRevert,
            ISlot354PositionsProvider positionsProvider,
            ISlot390LockedRowsProvider lockedRowsProvider,
            IResponseProvider<Slot390StartGameModel> startGameProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _milestoneConverter = milestoneConverter;
            _slotMysteryIconProvider = slotMysteryIconProvider;
            _mysteryRevert = mysteryRevert;
            _positionsProvider = positionsProvider;
            _lockedRowsProvider = lockedRowsProvider;
            _startGameProvider = startGameProvider;
        }

        public Slot390MaasSpinModel ConvertObject(Slot390MaasSpinResponse obj)
        {
            var model = new Slot390MaasSpinModel();
            Map(obj, model);
            return model;
        }

        public void Map(Slot390MaasSpinResponse source, Slot390MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // Reels from the converter are transposed before storing, and the transposed count is
            // what feeds the combinations' reel count below.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            if (source.Combinations != null)
            {
                // Set on the source before converting win lines so the win-line converter sees the
                // reel count of the transposed view; moving this after the next line would leave
                // it unset for that call.
                source.Combinations.ReelCount = target.ViewReels.Count;
            }
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.NO_XW, true);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.Bet = source.Bet;

            if (source.Milestones != null)
            {
                target.Milestones = _milestoneConverter.Convert(source.Milestones);
                target.RespinRowThresholds = _milestoneConverter.GetRespinRowMilestone(source.Milestones);
                // Reads the milestone configuration from the start-game provider's Current value,
                // so start-game data must already be loaded; the thresholds passed in are null
                // when the milestones lack the respin-row entry.
                target.LockedRows = _lockedRowsProvider.GetLockedRows(_startGameProvider.Current.MilestonesConfiguration, target.RespinRowThresholds);
            }
            
            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                // Only the first counter is read; any further counters are ignored.
                var counter = source.ReSpins.Counters.ElementAt(0);
                target.ReSpinCount = counter.CurrentAmount;
                target.ReSpinTotalAmount = counter.TotalAmount;
            }
            
            target.RespinMode = source.RespinMode?.Id ?? 0;
            
            if (source.MysteryIcon != null)
            {
                target.MysteryIconReplacements = _slotMysteryIconProvider.Convert(source.MysteryIcon);
                // Mystery icons on the reels are reverted only when the next route is exactly
                // "reSpin"; for any other route the reels keep the icons as sent.
                if (target.NextRoute == "reSpin")
                {
                    _mysteryRevert.RevertMysteryIcon(target.ViewReels, target.MysteryIconReplacements.IconReplacements);
                }
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }
            // ToDictionary throws if two entries share a position here, or a row on the line after
            // next.
            target.JackpotCounters = source.JackpotCounters?.JackpotCounters?.ToDictionary(c => c.Position, c => c.Counter);
            target.GreenMultipliers = source.GreenMultipliers?.GreenMultipliers;
            target.RowMultipliers = source.RowMultipliers?.RowMultipliers?.ToDictionary(c => c.Row, c => c.Multiplier);
            target.WheelPrizes = source.WheelPrizes;
            target.WheelPrizeWon = source.WheelPrizeWon;
        }
    }
}
