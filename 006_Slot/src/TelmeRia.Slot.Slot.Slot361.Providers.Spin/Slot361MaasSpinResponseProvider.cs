/*
 * Builds the client SpinResponse from the shared Slot361 spin model, which is filled by either the
 * spin or the free-spin route. Most fields are copied across. The free-spin start flag and the
 * scatter flag are derived from the free-spin counters.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.Providers.Spin
{

    public class Slot361MaasSpinResponseProvider : IProvider<Slot361MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot361MaasSpinModel obj)
        {
            var spinResponse = new SpinResponse();
            Map(obj, spinResponse);
            return spinResponse;
        }

        public void Map(Slot361MaasSpinModel source, SpinResponse target)
        {
            target.AsyncFlows = new AsyncFlowModel { LevelExperience = true, ExtraWin = false};
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win is reported as the whole win amount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet { Value = source.Bet};
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin needs IsAnyFreeSpins plus either a full counter or a fresh award. For
            // example, current 10 of total 10 gives true, 7 of 10 with no new spins gives false,
            // and 7 of 10 with 3 new spins gives true.
            target.FreeSpins = new FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)
            };
            // A spin counts as a scatter only when it awarded new free spins in this result.
            target.IsScatter = source.NewFreeSpinCount > 0;
            target.Features = new List<FeatureMessage>();
        }
    }
}
