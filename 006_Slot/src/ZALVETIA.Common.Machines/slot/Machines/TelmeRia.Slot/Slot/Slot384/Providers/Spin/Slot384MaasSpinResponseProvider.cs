/*
 * Flattens the slot's spin model into the shared SpinResponse, copying reels, wins, bet and
 * free-spin counters and deriving the begin and scatter flags.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot384.Providers.Spin
{
    public class Slot384MaasSpinResponseProvider : IProvider<TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel obj)
        {
            var result = new SpinResponse();
            Map(obj, result);

            return result;
        }

        public void Map(
            TelmeRia.Slot.Slot.Slot384.Model.Slot384MaasSpinModel source,
            SpinResponse target)
        {
            // Only the level-experience async flow is enabled; extra win is switched off.
            target.AsyncFlows = new TelmeRia.Core.ReelNetAPI.Model.AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false,
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win mirrors the plain win amount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new TelmeRia.Core.ReelNetAPI.Model.Bet
            {
                Value = source.Bet
            };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin holds when free spins exist and either the counter is at its start (10 of
            // 10) or new spins were just won. For example, 7 of 10 with no new spins gives false.
            target.FreeSpins = new TelmeRia.Core.ReelNetAPI.Model.FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = (source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount
                                                     || source.NewFreeSpinCount > 0))
            };
            // Any newly won spin count marks the result as a scatter.
            target.IsScatter = source.NewFreeSpinCount > 0;
            // Features is set to an empty list.
            target.Features = new System.Collections.Generic.List<TelmeRia.Core.ReelNetAPI.Model.FeatureMessage>();
        }
    }
}
