/*
 * Maps a free-spin response into the shared Slot409MaasSpinModel. The game field is converted and
 * transposed first, and every later step works on that grid: win lines take its reel count,
 * mystery-icon replacements write into it, and the reels modifier updates it last. Free-spin
 * counts, accumulated win and newly won spins default to 0 when their blocks are absent.
 * Milestones come from the bowl convertor.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Providers.Convertors;
using Monosyne.Ext;
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;

namespace TelmeRia.Slot.Slot.Slot409.Providers.FreeSpin
{
    public class Slot409MaasFreeSpinRouteProvider : IProvider<Slot409MaasFreeSpinResponse, Slot409MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot409ViewReelsModifier _viewReelsModifier;
        private readonly ISlotMysteryIconProvider _slotMysteryIconProvider;
        private readonly Slot409BowlConvertor _bowlConvertor;

        public Slot409MaasFreeSpinRouteProvider(ViewReelsProvider reelsProvider,
                                                WinLinesProvider winLinesProvider,
                                                ISlot409ViewReelsModifier viewReelsModifier,
                                                ISlotMysteryIconProvider slotMysteryIconProvider,
                                                Slot409BowlConvertor bowlConvertor)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _viewReelsModifier = viewReelsModifier;
            _slotMysteryIconProvider = slotMysteryIconProvider;
            _bowlConvertor = bowlConvertor;
        }

        public Slot409MaasSpinModel ConvertObject(Slot409MaasFreeSpinResponse obj)
        {
            Slot409MaasSpinModel slot409MaasFreeSpinModel = new Slot409MaasSpinModel();
            Map(obj, slot409MaasFreeSpinModel);
            return slot409MaasFreeSpinModel;
        }

        public void Map(Slot409MaasFreeSpinResponse source, Slot409MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            // The free-spin response must carry WinInfo and WinType, since both are read directly.
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.Undefined);
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // WinLines starts as an empty list, so it stays non-null when the response has no
            // combinations.
            target.WinLines = new List<Line>();
            target.MilestonesModel = _bowlConvertor.Convert(source.Milestones);
            if (source.Combinations != null)
            {
                // Before the win lines are built from the combinations DTO, that DTO is given the
                // transposed grid's outer count as its ReelCount.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // Without a UserBalance block, the balance stays at the model's default.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }
            
            if (source.BowlReplacements != null)
            {
                target.MysteryIconReplacements = _slotMysteryIconProvider.Convert(source.BowlReplacements);
                // Replacement cells are rewritten only when the next route is exactly "reSpin", an
                // ordinal, case-sensitive match.
                if (target.NextRoute == "reSpin")
                {
                    foreach (var iconReplacement in target.MysteryIconReplacements.IconReplacements)
                    {
                        // Position.X is taken as the reel and Position.Y as the icon index, and
                        // each cell receives the replacement's FromIconId.
                        var reelIconIndex = new IconIndex(iconReplacement.Position.X, iconReplacement.Position.Y,
                                                          iconReplacement.FromIconId);

                        target.ViewReels.ReplaceIcon(reelIconIndex, iconReplacement.FromIconId);
                    }
                }
            }
            
            // This runs after the replacements, so the modifier sees the grid with the FromIconId
            // values already written into it.
            _viewReelsModifier.UpdateViewReels(target.ViewReels);
        }
    }
}
