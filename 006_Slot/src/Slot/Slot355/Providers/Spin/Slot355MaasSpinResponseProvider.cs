/*
 * Converts the internal Slot355MaasSpinModel into the shared SpinResponse. It copies reels, win
 * data and free-spin counters, derives the free-spin start and scatter flags, turns any
 * progression update into progressive states through the shared progress provider, and copies
 * power-play data when present.
 */
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Spin
{
    public class Slot355MaasSpinResponseProvider : IProvider<Slot355MaasSpinModel, SpinResponse>
    {
        private readonly ISlot355MaasProgressProvider _progressConverter;

        public Slot355MaasSpinResponseProvider(ISlot355MaasProgressProvider progressConverter)
        {
            _progressConverter = progressConverter;
        }

        public SpinResponse ConvertObject(Slot355MaasSpinModel obj)
        {
            var target = new SpinResponse();
            Map(obj, target);
            return target;
        }

        public void Map(Slot355MaasSpinModel source, SpinResponse target)
        {
            // Async flows are fixed: level experience on, extra win off.
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false,
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win amount is set to the same total as WinAmount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet { Value = source.Bet };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;

            // IsBegin example: with free spins active, current 10 of total 10 is true; current 7
            // of 10 with no new spins is false; current 7 of 10 with 3 newly won is true.
            target.FreeSpins = new FreeSpin()
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins &&
                        (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0),
            };

            // Any newly won free spins mark the spin as a scatter.
            target.IsScatter = source.NewFreeSpinCount > 0;
            target.Features = new List<FeatureMessage>();

            if (source.ProgressUpdate != null)
            {
                // Updating mutates the provider's shared trackers; without an update
                // ProgressiveStates keeps its default.
                target.ProgressiveStates = _progressConverter.UpdateProgressiveState(source.ProgressUpdate);
            }           
            
            if (source.PowerSpin != null)
            {
                target.PowerSpin = new PowerPlayModel
                {                    
                    Bets = source.PowerSpin.Bets,
                    CurrentLiquidPercent = source.PowerSpin.CurrentLiquidPercent,
                };
            }
        }
    }
}
