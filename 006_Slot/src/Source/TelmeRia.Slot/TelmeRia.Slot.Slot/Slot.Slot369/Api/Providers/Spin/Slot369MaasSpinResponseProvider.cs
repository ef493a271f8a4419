/*
 * Converts Slot369MaasSpinModel into the generic SpinResponse by copying reels, wins, bet and
 * free-spin counters, and deriving the scatter and free-spin start flags.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using JetBrains.Annotations;
using Monosyne.Ext;


namespace TelmeRia.Slot.Slot.Slot369.Api.Providers.Spin
{
    [UsedImplicitly]
    public class Slot369MaasSpinResponseProvider : IProvider<Slot369MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot369MaasSpinModel obj)
        {
            var result = new SpinResponse();
            Map(obj, result);
            return result;
        }

        public void Map(Slot369MaasSpinModel source, SpinResponse target)
        {
            // Level experience flow is on and the extra win flow is off for every converted spin.
            target.AsyncFlows = new AsyncFlowModel()
            {
                LevelExperience = true,
                ExtraWin = false
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet()
            {
                Value = source.Bet
            };

            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin needs free spins plus either equal counters or new spins won. For example,
            // current 10 of total 10 gives true, and 7 of 10 with 3 new also gives true. 7 of 10
            // with none new gives false.
            target.FreeSpins = new FreeSpin()
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins
                          && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount
                              || source.NewFreeSpinCount > 0)
            };
            // Scatter is derived from newly won free spins, not from reel symbols.
            target.IsScatter = source.NewFreeSpinCount > 0;

            // Always an empty list; no feature messages are produced here.
            target.Features = new List<FeatureMessage>();
        }
    }
}
