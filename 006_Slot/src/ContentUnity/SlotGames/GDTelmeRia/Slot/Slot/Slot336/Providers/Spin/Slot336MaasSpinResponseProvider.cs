/*
 * Flattens the slot's spin model into the shared SpinResponse. It copies the reels, wins, bet and
 * free-spin counters. It derives the free-spin start flag, the scatter flag and the re-spin count.
 * It adds optional communal-jackpot and jackpot feature messages, and it asks the progress
 * provider for progressive states only when the model carries an update. ConvertObject allocates a
 * response and delegates to Map, which overwrites or sets each field it touches on the target.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using JackpotMessageType =
    Slots.Common.API.Model.Machine.Jackpot.JackpotMessage;
using JackpotItemMessageType =
    Slots.Common.API.Model.Machine.Jackpot.JackpotItemMessage;
using SocialJackpotType =
    Slots.Common.API.Model.Machine.SocialJackpotFeatureItem;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot336.Providers.Spin
{
    public class Slot336MaasSpinResponseProvider : IProvider<Slot336MaasSpinModel, SpinResponse>
    {
        private readonly ISlot336MaasProgressProvider _progressProvider;

        public Slot336MaasSpinResponseProvider(ISlot336MaasProgressProvider progressProvider)
        {
            _progressProvider = progressProvider;
        }

        public SpinResponse ConvertObject(Slot336MaasSpinModel obj)
        {
            var response = new SpinResponse();
            Map(obj, response);

            return response;
        }

        public void Map(Slot336MaasSpinModel source, SpinResponse target)
        {
            // The async flow flags are fixed for every spin of this slot and do not depend on the
            // source model.
            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            // The collapsing win takes the same value as the plain win amount.
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet
            {
                Value = source.Bet
            };

            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            target.FreeSpins = new TelmeRia.Core.ReelNetAPI.Model.FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins &&
                          (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)
            };

            // The scatter flag depends only on whether this spin awarded new free spins.
            target.IsScatter = source.NewFreeSpinCount > 0;
            // Features always starts as a new empty list, so a spin with no social jackpot and no
            // jackpots sends an empty list rather than null.
            target.Features = new List<FeatureMessage>();

            if (source.SocialJackpot != null)
            {
                var socialJackpotItem = new SocialJackpotType
                {
                    JackpotWin = source.SocialJackpot.JackpotWin
                };

                // The social jackpot is wrapped in a single-item list under the
                // COMMUNAL_JACKPOT_FEATURE trigger.
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                    Values = new List<object>() { socialJackpotItem }
                });
            }

            if (!source.Jackpots.IsNullOrEmpty())
            {
                // Jackpot amounts are floored before the cast to long, so 12.7 becomes 12; the
                // multiplier list is sent empty.
                var jackpots = source.Jackpots
                    .Select(j => new JackpotItemMessageType
                    {
                        Id = j.JackpotId,
                        Value = (long)System.Math.Floor(j.Amount)
                    })
                    .ToList();

                var jackpotMessage = new JackpotMessageType
                {
                    Jackpots = jackpots,
                    Multipliers = new List<Slots.Common.API.Model.Machine.MultiplierItem>()
                };

                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "JACKPOTS",
                    Values = new List<object>() { jackpotMessage }
                });
            }

            // When no progress update is present, ProgressiveStates is left as the target already
            // had it.
            if (source.ProgressUpdate is not null)
            {
                target.ProgressiveStates = _progressProvider.UpdateProgressiveState(source.ProgressUpdate);
            }

            // The reported re-spin count is the largest of all counter counts, so counts 1, 3 and
            // 2 give 3; it falls back to 0 when the counters object or its list is null.
            target.ReSpinCount = source.ReSpinCounters?.Counters?.Max(x => x.Count) ?? 0;
            target.ReSpinModeId = source.ReSpinModeId;
        }
    }
}
