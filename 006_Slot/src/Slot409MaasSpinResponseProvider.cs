/*
 * Converts the Slot409MaasSpinModel into the generic SpinResponse. It copies reels, wins, bet and
 * free-spin counts, and derives the free-spin start and scatter flags from those counts.
 */
using TelmeRia.Core.BaseGame;

using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot409.Model;

namespace TelmeRia.Slot.Slot.Slot409.Providers.Spin
{
    public class Slot409MaasSpinResponseProvider : IProvider<Slot409MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot409MaasSpinModel obj)
        {
            SpinResponse spinResponse = new SpinResponse();
            Map(obj, spinResponse);
            return spinResponse;
        }

        public void Map(Slot409MaasSpinModel source, SpinResponse target)
        {
            // Every response gets the same flags: level experience on, extra win off.
            target.AsyncFlows = new AsyncFlowModel()
            {
                LevelExperience = true,
                ExtraWin = false
            };
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win mirrors the plain win amount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new TelmeRia.Core.ReelNetAPI.Model.Bet()
            {
                Value = source.Bet
            };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin holds when the model has free spins and either the current count equals the
            // total or new spins were won. For example, 10 of 10 gives true, 7 of 10 with 0 new
            // gives false, and 7 of 10 with 3 new gives true.
            target.FreeSpins = new TelmeRia.Core.ReelNetAPI.Model.FreeSpin()
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount ||
                                                    source.NewFreeSpinCount > 0)
            };
            // Any newly won free spins mark the spin as a scatter hit.
            target.IsScatter = source.NewFreeSpinCount > 0;
            // Features is always an empty list.
            target.Features = new List<FeatureMessage>();
            target.ReSpinCount = source.ReSpinCount;
            target.ReSpinModeId = source.RespinMode;
        }
    }
}
