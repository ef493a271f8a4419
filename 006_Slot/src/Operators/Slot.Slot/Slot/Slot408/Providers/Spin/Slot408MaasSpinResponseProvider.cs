/*
 * Converts a Slot408 spin model into the engine's SpinResponse. It copies reels, wins, bet and
 * free-spin counts, derives the free-spin start and scatter flags, and adds a communal jackpot
 * feature message when a social jackpot is present.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers.Progression;
using Slots.Common.API.Model.Machine;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;

namespace TelmeRia.Slot.Slot.Slot408.Providers.Spin;

public class Slot408MaasSpinResponseProvider : IProvider<Slot408MaasSpinModel, SpinResponse>
{
    public SpinResponse ConvertObject(Slot408MaasSpinModel obj)
    {
        var engineModel = new SpinResponse();
        Map(obj, engineModel);
        return engineModel;
    }

    public void Map(Slot408MaasSpinModel source, SpinResponse target)
    {
        // Fixed flow flags: level experience is always on and extra win is always off for this
        // slot.
        target.AsyncFlows = new AsyncFlowModel()
        {
            LevelExperience = true,
            ExtraWin = false
        };
        target.ViewReels = source.ViewReels;
        target.WinType = source.WinType;
        target.WinLines = source.WinLines;
        target.WinAmount = source.WinAmount;
        // The collapsing win uses the same amount as the regular win.
        target.CollapsingWinAmount = source.WinAmount;
        target.Bet = new Bet() { Value = source.Bet };
        target.CurrentFreeSpins = source.CurrentFreeSpinCount;
        target.TotalFreeSpins = source.TotalFreeSpinCount;
        target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
        target.FreeSpins = new FreeSpin()
        {
            Count = source.CurrentFreeSpinCount,
            IsBegin = source.IsAnyFreeSpins &&
                      (source.CurrentFreeSpinCount == source.TotalFreeSpinCount
                       || source.NewFreeSpinCount > 0),
        };
        // Any newly won free spins mark the spin as a scatter hit.
        target.IsScatter = source.NewFreeSpinCount > 0;
        target.Features = new List<FeatureMessage>();
        if (source.SocialJackpot != null)
        {
            var socialJackpotFeatureItem = new SocialJackpotFeatureItem()
            {
                JackpotWin = source.SocialJackpot.JackpotWin
            };
            target.Features.Add(new FeatureMessage()
            {
                TriggerType = "COMMUNAL_JACKPOT_FEATURE",
                Values = new List<object>() { socialJackpotFeatureItem }
            });
        }
    }
}
