/*
 * Builds the core SpinResponse from the game's spin model, copying reels, wins, bet and free-spin
 * counters. When a wheel is pending, it also adds an external bonus game feature. ConvertObject
 * creates the response and delegates to Map, which can also fill an existing response.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot383.Model;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.Slot383.Providers.Spin
{
    public class Slot383MaasSpinResponseProvider : IProvider<Slot383MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot383MaasSpinModel obj)
        {
            var spinResponse = new SpinResponse();
            
            Map(obj, spinResponse);
            
            return spinResponse;
        }

        public void Map(Slot383MaasSpinModel source, SpinResponse target)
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
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet { Value = source.Bet };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin is true when free spins are active and either the counters are equal or new
            // spins were just won. Current 10 and total 10 gives true; current 7, total 10 and 3
            // new gives true; current 7, total 10 and 0 new gives false.
            target.FreeSpins = new FreeSpin { Count = source.CurrentFreeSpinCount, IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)};
            target.IsScatter = source.Wheel != null;
            target.Features = new List<FeatureMessage>();

            // The wheel's name is sent as the single game uid of the Cashew external bonus, and
            // IsScatter above depends on the same null check.
            if (source.Wheel != null)
            {
                var bonusModel = new MachineExternalBonusGame
                {
                    GameType = ExternalBonusGameType.Cashew.ToString(),
                    GameUids = new List<string> { source.Wheel.WheelName },
                };
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "EXTERNAL_BONUS_GAME",
                    Values = new List<object> { bonusModel },
                });
            }
        }
    }
}
