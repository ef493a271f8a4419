/*
 * Turns the shared spin model into the generic SpinResponse, copying win data and free spin
 * counters and deriving the free spin start and scatter flags.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Providers.Spin
{
    public class Slot379MaasSpinResponseProvider : IProvider<Slot379MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot379MaasSpinModel obj)
        {
            var res = new SpinResponse();
            Map(obj, res);
            return res;
        }

        public void Map(Slot379MaasSpinModel source, SpinResponse target)
        {
            // Every response enables the level experience flow and disables the extra win flow.
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet { Value = source.Bet?.Value ?? 0 };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin needs free spins and either a full counter or a new award. Current 10 with
            // total 10 gives true, current 7 with total 10 and 3 new gives true, and current 7
            // with total 10 and none new gives false.
            target.FreeSpins = new FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins
                          && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount
                              || source.NewFreeSpinCount > 0)
            };
            // Marks a scatter only when new spins were won and the counter is full, for example 10
            // new with current and total both 10.
            target.IsScatter = source.NewFreeSpinCount > 0
                               && source.CurrentFreeSpinCount == source.TotalFreeSpinCount;
            target.Features = new List<FeatureMessage>();
        }
    }
}
