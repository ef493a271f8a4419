/*
 * Maps a regular spin response into Slot409MaasSpinModel. The game field is converted and
 * transposed first. That grid gives the reel count for win lines, receives mystery-icon
 * replacements and then supplies icon ids for chest positions, so the chest step must follow the
 * replacement loop. Win info, win type and user balance are read directly and must be present,
 * while the free-spin, re-spin and milestone blocks are optional.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Providers.Convertors;
using Monosyne.Ext;
using System;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Maas.Providers;


namespace TelmeRia.Slot.Slot.Slot409.Providers.Spin
{
    public class Slot409MaasSpinRouteProvider : IProvider<Slot409MaasSpinResponse, Slot409MaasSpinModel>
    {
        private readonly ISlotMysteryIconProvider _slotMysteryIconProvider;
        private readonly Slot409ReSpinsCounterConvertor _spinsCounterConvertor;
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly Slot409BowlConvertor _bowlConvertor;
        private readonly Slot409ChestConvertor _chestConvertor;

        public Slot409MaasSpinRouteProvider(Slot409ReSpinsCounterConvertor spinsCounterConvertor,
                                            ViewReelsProvider reelsProvider,
                                            WinLinesProvider winLinesProvider,
                                            Slot409BowlConvertor bowlConvertor,
                                            Slot409ChestConvertor chestConvertor,
                                            ISlotMysteryIconProvider slotMysteryIconProvider)
        {
            _spinsCounterConvertor = spinsCounterConvertor;
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _bowlConvertor = bowlConvertor;
            _chestConvertor = chestConvertor;
            _slotMysteryIconProvider = slotMysteryIconProvider;
        }

        public Slot409MaasSpinModel ConvertObject(Slot409MaasSpinResponse obj)
        {
            Slot409MaasSpinModel slot409MaasSpinModel = new Slot409MaasSpinModel();
            Map(obj, slot409MaasSpinModel);
            return slot409MaasSpinModel;
        }

        public void Map(Slot409MaasSpinResponse source, Slot409MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // Only the reel count assignment is guarded; the win lines provider is called even
            // when Combinations is null.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count;
            }
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.Undefined);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            // NewFreeSpinCount is 0 when the response has no FreeSpinWon block.
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // This is true only when a FreeSpins block exists and its total is above 0; a block
            // with total 0 gives false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // Missing milestones give Slot409MilestoneModel.Default through the bowl convertor.
            target.MilestonesModel = _bowlConvertor.Convert(source.Milestones);

            // Writes the re-spin counters into target; a missing RespinMode block then gives mode
            // id 0.
            _spinsCounterConvertor.Convert(source.ReSpins, target);
            target.RespinMode = source.RespinMode?.Id ?? 0;
            
            if (source.BowlReplacements != null)
            {
                target.MysteryIconReplacements = _slotMysteryIconProvider.Convert(source.BowlReplacements);
                // On the exact "reSpin" route, each replaced cell gets its FromIconId, with
                // Position.X as the reel and Position.Y as the icon index.
                if (target.NextRoute == "reSpin")
                {
                    foreach (var iconReplacement in target.MysteryIconReplacements.IconReplacements)
                    {
                        var reelIconIndex = new IconIndex(iconReplacement.Position.X, iconReplacement.Position.Y,
                                                          iconReplacement.FromIconId);

                        target.ViewReels.ReplaceIcon(reelIconIndex, iconReplacement.FromIconId);
                    }
                }
            }
            // This comes after the replacement loop, so each chest's IconIndex reads its icon id
            // from the grid after the FromIconId values are written in.
            if(source.ChestRewards != null)
            {
                target.ChestRewards =
                    _chestConvertor.Convert(source.ChestRewards, target.ViewReels);
            }
            target.CollectedWinSum = source.CollectedWinSum;
        }
    }
}
