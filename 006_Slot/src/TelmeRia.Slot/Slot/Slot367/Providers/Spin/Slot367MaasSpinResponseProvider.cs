/*
 * Copies the spin model into the outgoing SpinResponse. It sets fixed async-flow flags, wraps the
 * bet and free-spin data in their own objects, and derives the scatter and free-spin-start flags
 * from free-spin counts. It also converts progress into progressive states, and adds a communal
 * jackpot feature message only when the model holds a social jackpot.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using TelmeRia.Slot.Slot.Slot367.Model;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Spin
{
    public class Slot367MaasSpinResponseProvider : IProvider<Slot367MaasSpinModel, SpinResponse>
    {
        private readonly ISlot367MaasProgressProvider _progressProvider;

        public Slot367MaasSpinResponseProvider(ISlot367MaasProgressProvider progressProvider)
        {
            _progressProvider = progressProvider;
        }

        public SpinResponse ConvertObject(Slot367MaasSpinModel obj)
        { 
            var result = new SpinResponse();
            Map(obj, result);
            return result;
        }

        public void Map(Slot367MaasSpinModel source, SpinResponse target)
        {
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win amount simply mirrors the regular win amount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet
            {
                Value = source.Bet
            };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            target.FreeSpins = new FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)
            };
            // The scatter flag is raised only when this spin awarded new free spins.
            target.IsScatter = source.NewFreeSpinCount > 0;
            // Starts empty so that the jackpot step below can append to it.
            target.Features = new List<FeatureMessage>();

            if (source.ProgressUpdate != null)
            {
                target.ProgressiveStates = _progressProvider.UpdateProgressiveState(source.ProgressUpdate);
            }

            target.ReSpinCount = source.ReSpinCount;

            if (source.SocialJackpot != null)
            {
                var jackpotFeatureItem = new SocialJackpotFeatureItem { JackpotWin = source.SocialJackpot.JackpotWin };
                // The jackpot win is wrapped as the single value of a feature message under a
                // fixed trigger type.
                target.Features.Add(new FeatureMessage { TriggerType = "COMMUNAL_JACKPOT_FEATURE", Values = new List<object>() { jackpotFeatureItem } });
            }
        }
    }
}
