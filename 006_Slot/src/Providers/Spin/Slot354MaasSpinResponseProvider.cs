/*
 * Turns the slot's spin model into the generic SpinResponse. It copies reels, wins, bet, and
 * free-spin and re-spin counters, works out the free-spin start and scatter flags, and adds a
 * communal jackpot feature when the model carries one.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.Machine;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;

namespace TelmeRia.Slot.Slot.Slot354.Providers.Spin
{
    public class Slot354MaasSpinResponseProvider : IProvider<Slot354MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot354MaasSpinModel obj)
        {
            var target = new SpinResponse();
            Map(obj, target);
            return target;
        }

        public void Map(Slot354MaasSpinModel source, SpinResponse target)
        {
            var route = source.NextRoute;
            
            // Async flows are fixed for this slot: level experience on, extra win off.
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win reuses the plain win amount.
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
            target.IsScatter = source.NewFreeSpinCount > 0;

            // Created fresh on every call, so the list holds at most the jackpot feature added
            // below.
            target.Features = new System.Collections.Generic.List<FeatureMessage>();
            target.ReSpinCount = source.ReSpinCount;

            if (source.SocialJackpot != null)
            {
                var socialJackpot = new SocialJackpotFeatureItem()
                {
                    JackpotWin = source.SocialJackpot.JackpotWin,
                };

                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                    Values = new List<object> { socialJackpot }
                });
            }
        }
    }
}
