/*
 * Converts a Slot366 spin model into the generic spin response the game reads. Most fields copy
 * straight across. The free spin begin flag, the scatter flag, progressive states, jackpot
 * features and the re-spin mode id are derived. Progress state and updates become progressive
 * states through the injected progress provider, and re-spin modes are looked up in the re-spin
 * info provider's mode list.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using TelmeRia.Slot.Slot.Slot366.Features.Respins;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine.Jackpot;
using System;


namespace TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Providers
{
    public class Slot366BuyBonusSpinResponseProvider : IProvider<Slot366MaasSpinModel, SpinResponse>
    {
        private readonly ISlot355MaasProgressProvider _progressProvider;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;

        public Slot366BuyBonusSpinResponseProvider(
            ISlot355MaasProgressProvider progressProvider,
            ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _progressProvider = progressProvider;
            _respinsInfoProvider = respinsInfoProvider;
        }

        public SpinResponse ConvertObject(Slot366MaasSpinModel obj)
        {
            var target = new SpinResponse();
            
            Map(obj, target);
            
            return target;
        }

        public void Map(Slot366MaasSpinModel source, SpinResponse target)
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
            // IsBegin holds when free spins exist and either the current count equals the total
            // (for example 10 of 10) or new free spins were awarded on this spin; with no free
            // spins it is false.
            target.FreeSpins = new FreeSpin()
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount
                            || source.NewFreeSpinCount > 0)
            };
            target.IsScatter = source.NewFreeSpinCount > 0;

            target.Features = new List<FeatureMessage>();

            // A full state takes precedence, and an update is used only when no state came back;
            // with neither, the progressive states are left unset.
            if (source.ProgressState != null)
            {
                target.ProgressiveStates = _progressProvider.CreateProgressiveState(source.ProgressState);
            }
            else if (source.ProgressUpdate != null)
            {
                target.ProgressiveStates = _progressProvider.UpdateProgressiveState(source.ProgressUpdate);
            }

            if (source.SocialJackpotInfo != null)
            {
                var item = new SocialJackpotFeatureItem
                {
                    JackpotWin = source.SocialJackpotInfo.JackpotWin
                };
                
                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                    Values = new List<object>{ item }
                });
            }

            // The jackpot feature is added only for a non-empty jackpot list, and its multipliers
            // are always sent as an empty list.
            if (!source.Jackpots.IsNullOrEmpty())
            {
                var jackpots = source.Jackpots.Select(j => new JackpotItemMessage()
                    {
                        Id = j.JackpotId,
                        Value = (long)Math.Floor(j.Amount)
                    }).ToList();

                var item = new JackpotMessage
                {
                    Jackpots = jackpots,
                    Multipliers = new List<MultiplierItem>()
                };

                target.Features.Add(new FeatureMessage
                {
                    TriggerType = "JACKPOTS",
                    Values = new List<object>() { item }
                });
            }

            // A missing re-spin or counter gives a count of 0.
            target.ReSpinCount = source.ReSpin?.ReSpinCounter?.ReSpinCount ?? 0;
            // First throws if no configured mode matches the re-spin mode, so every mode the
            // server sends must exist in the provider's list; with no re-spin the id is 0.
            target.ReSpinModeId = source.ReSpin == null
                ? 0
                : _respinsInfoProvider.RespinModes
                    .First(x => x.Mode == source.ReSpin?.ReSpinMode).Id;

            target.WinLines = source.WinLines;
        }
    }
}
