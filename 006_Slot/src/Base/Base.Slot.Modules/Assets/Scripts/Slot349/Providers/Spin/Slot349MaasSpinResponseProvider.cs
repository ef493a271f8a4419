/*
 * Turns the Slot349 spin model into the common SpinResponse. Map copies reels, win data, bet and
 * free-spin counters, and derives the free-spin begin flag and scatter flag. It then adds feature
 * messages for a social jackpot and for a jackpot reward when those sections are set.
 * ConvertObject creates a response and delegates to Map.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot349.Providers.Spin
{
    public class Slot349MaasSpinResponseProvider: IProvider<Slot349MaasSpinModel, SpinResponse>
    {
         public SpinResponse ConvertObject(Slot349MaasSpinModel obj)
        {
            var response = new SpinResponse();
            Map(obj, response);
            return response;
        }

        public void Map(Slot349MaasSpinModel source, SpinResponse target)
        {
            // Every response gets level experience enabled and extra win disabled.
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win amount mirrors the plain win amount.
            target.CollapsingWinAmount = source.WinAmount;

            target.Bet = new Bet
            {
                Value = source.Bet
            };

            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;

            // IsBegin requires IsAnyFreeSpins, then either current equals total or new spins were
            // won. With current 10 and total 10 it is true. With current 7, total 10 and no new
            // spins it is false, but 5 new spins make it true. Of the shown providers only the
            // spin route provider sets IsAnyFreeSpins.
            target.FreeSpins = new FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)
            };

            // True whenever this result awarded new free spins, regardless of IsAnyFreeSpins.
            target.IsScatter = source.NewFreeSpinCount > 0;
        
            // Starts empty; at most two messages are added below, social jackpot first, then
            // jackpots.
            target.Features = new List<FeatureMessage>();

            if (source.ReSpinMode != null) 
                target.ReSpinModeId = source.ReSpinMode.ReSpinModeId;

            if (source.ReSpins != null)
                target.ReSpinCount = source.ReSpins.CurrentReSpinAmount;

            if (source.SocialJackpot != null)
            {
                var features = new SocialJackpotFeatureItem
                {
                    JackpotWin = source.SocialJackpot.JackpotWin,
                };
                
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                    Values = new List<object> {features}
                });
            }
            
            // Only the first RewardData entry is used, so an empty list throws. Its amount is
            // floored to a long: 12.9 becomes 12.
            if (source.Jackpots != null)
            {
                var item = new JackpotItemMessage
                {
                    Id = source.Jackpots.RewardData[0].JackpotId,
                    Value = (long) System.Math.Floor(source.Jackpots.RewardData[0].Amount)
                };
                
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "JACKPOTS",
                    Values = new List<object>{new JackpotMessage
                    {
                        // Carries exactly one jackpot item and an empty multiplier list.
                        Jackpots = new List<JackpotItemMessage>{item},
                        Multipliers = new List<MultiplierItem>()
                    }}
                });
            }
        }
    }
}
