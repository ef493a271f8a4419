/*
 * Flattens a Slot401 spin model into the client SpinResponse, copying the reels, wins, bet,
 * free-spin counters and respin state; it builds no feature messages of its own.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.Providers.Spin
{
    public class Slot401MaasSpinResponseProvider : IProvider<Slot401MaasSpinModel, SpinResponse>
    {
        public SpinResponse ConvertObject(Slot401MaasSpinModel obj)
        {
            var spinResponse = new SpinResponse();
            Map(obj, spinResponse);
            return spinResponse;
        }

        public void Map(Slot401MaasSpinModel source, SpinResponse target)
        {
            // Level experience is always flagged and extra win never is, whatever the spin
            // contained.
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // CollapsingWinAmount repeats the plain win amount instead of holding a separate
            // value.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet { Value = source.Bet };

            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin requires IsAnyFreeSpins. Within that, it is true on the first spin of a run,
            // for example current 10 of total 10, or whenever new free spins were won this spin.
            target.FreeSpins = new FreeSpin { Count = source.CurrentFreeSpinCount, IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0) };
            target.IsScatter = source.NewFreeSpinCount > 0;
            target.Features = new System.Collections.Generic.List<FeatureMessage>();

            // Only the first reward is read, so a non-null RespinsWon needs at least one reward.
            if (source.RespinsWon != null)
            {
                target.ReSpinModeId = source.RespinsWon.Rewards[0].ModeId;
                target.ReSpinCount = source.RespinsWon.Rewards[0].Amount;
            }

            // When RespinsWon and respin counters are both present, the counter values win because
            // they are written second.
            if (source.Respins != null && source.Respins.Counters.Any())
            {
                target.ReSpinModeId = source.Respins.Counters[0].Id;
                target.ReSpinCount = source.Respins.Counters[0].CurrentAmount;
                target.TotalReSpins = source.Respins.Counters[0].TotalAmount;
            }
        }
    }
}
