/*
 * Builds the client spin reply from the internal spin model, which the spin and pick-bonus route
 * providers produce. Map copies reels, wins, bet and free-spin counters and derives the free-spin
 * start and scatter flags. It also asks the progress provider to update progression state and
 * appends a communal-jackpot feature when one was won.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.Progressions;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Providers.Spin
{
    public class Slot377MaasSpinResponseProvider : IProvider<Slot377MaasSpinModel, SpinResponse>
    {
        private readonly ISlot377MaasProgressProvider _progressProvider;

        public Slot377MaasSpinResponseProvider(ISlot377MaasProgressProvider progressProvider)
        {
            _progressProvider = progressProvider;
        }

        public SpinResponse ConvertObject(Slot377MaasSpinModel obj)
        {
            var response = new SpinResponse();

            Map(obj, response);

            return response;
        }

        public void Map(Slot377MaasSpinModel source, SpinResponse target)
        {
            // Level-experience flow is requested on every spin; extra-win flow is not.
            target.AsyncFlows = new () { LevelExperience = true, ExtraWin = false };
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win reports the same total as WinAmount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Core.ReelNetAPI.Model.Bet { Value = source.Bet };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;

            // IsBegin is true when free spins are active and either the counter sits at its start
            // or new spins were just won. For example, current 10 of total 10 gives true, current
            // 7 of 10 with none won gives false, and current 7 of 13 with 3 won gives true.
            target.FreeSpins = new Core.ReelNetAPI.Model.FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)
            };

            // Only a fresh award with the counter at its start counts as a scatter. For example,
            // 10 won with current and total both 10 gives true, while a retrigger at current 7 of
            // total 13 gives false.
            target.IsScatter = source.NewFreeSpinCount > 0 && source.CurrentFreeSpinCount == source.TotalFreeSpinCount;
            target.Features = new List<Core.ReelNetAPI.Model.FeatureMessage>();

            // Without an update, ProgressiveStates keeps whatever value the response was created
            // with.
            if (source.ProgressUpdate is not null)
            {
                target.ProgressiveStates = _progressProvider.UpdateProgressiveState(source.ProgressUpdate);
            }

            if (source.SocialJackpot != null)
            {
                // The feature carries a single item that holds only the won amount.
                var jackpot = new SocialJackpotFeatureItem
                {
                    JackpotWin = source.SocialJackpot.JackpotWin
                };
                target.Features.Add(new Core.ReelNetAPI.Model.FeatureMessage
                {
                    TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                    Values = new List<object> { jackpot }
                });
            }
        }
    }
}
