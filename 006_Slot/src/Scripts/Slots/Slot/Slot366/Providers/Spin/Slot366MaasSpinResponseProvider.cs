/*
 * Turns the Slot366MaasSpinModel filled by the spin, free-spin or re-spin route provider into the
 * generic SpinResponse. Scalar results are copied, and the free-spin start and scatter flags are
 * derived from the counts. Progression goes through the Slot355 progress provider, and the social
 * jackpot and jackpot rewards become feature messages. Re-spin count and mode id are resolved
 * last, the mode id by a lookup in the respin modes list.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot366.Providers.Spin
{
    public class Slot366MaasSpinResponseProvider
        : IProvider<Slot366MaasSpinModel, SpinResponse>
    {
        private readonly ISlot355MaasProgressProvider _progressProvider;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;

        public Slot366MaasSpinResponseProvider(
            ISlot355MaasProgressProvider progressProvider,
            ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _progressProvider = progressProvider;
            _respinsInfoProvider = respinsInfoProvider;
        }

        public SpinResponse ConvertObject(Slot366MaasSpinModel obj)
        {
            var spinResponse = new SpinResponse();
            Map(obj, spinResponse);

            return spinResponse;
        }

        public void Map(Slot366MaasSpinModel source, SpinResponse target)
        {
            // The async flow flags are fixed values, and CollapsingWinAmount simply repeats
            // WinAmount.
            target.AsyncFlows = new AsyncFlowModel {LevelExperience = true, ExtraWin = false};
            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            target.CollapsingWinAmount = source.WinAmount;
            target.Bet = new Bet {Value = source.Bet};
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
            // IsBegin needs IsAnyFreeSpins plus either equal counts or newly won spins: current 3
            // of total 10 with 0 new gives false, the same with 5 new gives true, and current 10
            // of 10 gives true.
            target.FreeSpins = new FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins
                          && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount
                              || source.NewFreeSpinCount > 0)
            };
            target.IsScatter = source.NewFreeSpinCount > 0;
            target.Features = new System.Collections.Generic.List<FeatureMessage>();

            // A progress state takes priority over an update; with neither, ProgressiveStates
            // keeps whatever value SpinResponse starts with.
            if (source.ProgressState != null)
            {
                target.ProgressiveStates = _progressProvider.CreateProgressiveState(source.ProgressState);
            }
            else if (source.ProgressUpdate != null)
            {
                target.ProgressiveStates = _progressProvider.UpdateProgressiveState(source.ProgressUpdate);
            }

            // The communal jackpot feature is added before the jackpots feature, so when both
            // apply they appear in that order in Features.
            if (source.SocialJackpotInfo != null)
            {
                var socialJackpot = new SocialJackpotFeatureItem {JackpotWin = source.SocialJackpotInfo.JackpotWin};
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                    Values = new System.Collections.Generic.List<object> {socialJackpot}
                });
            }

            if (!source.Jackpots.IsNullOrEmpty())
            {
                // Each amount is floored before the cast to long, so 12.9 becomes 12; the
                // multipliers list is sent empty.
                var jackpotsData = source.Jackpots
                    .Select(j => new JackpotItemMessage {Id = j.JackpotId, Value = (long) Math.Floor(j.Amount)})
                    .ToList();
                var jackpot = new JackpotMessage {Jackpots = jackpotsData, Multipliers = new System.Collections.Generic.List<MultiplierItem>()};
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "JACKPOTS",
                    Values = new System.Collections.Generic.List<object> {jackpot}
                });
            }

            // A missing ReSpin or ReSpinCounter gives a count of 0.
            target.ReSpinCount = source.ReSpin?.ReSpinCounter?.ReSpinCount ?? 0;
            
            // First throws InvalidOperationException when no respin mode matches, so every
            // ReSpinMode the server can send must be listed in RespinModes; a missing re-spin
            // block gives mode id 0.
            target.ReSpinModeId =
                source.ReSpin == null
                    ? 0
                    : _respinsInfoProvider
                        .RespinModes
                        .First(x => x.Mode == source.ReSpin?.ReSpinMode)
                        .Id;
        }
    }
}
