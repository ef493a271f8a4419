/*
 * Flattens the Slot370 spin model into the core SpinResponse. It is registered for the model type
 * that both regular and free-spin routes produce. It derives the free-spin begin flag and the
 * scatter flag from the model's counters and fills fixed async-flow flags and an empty feature
 * list.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;

namespace TelmeRia.Slot.Slot.Slot370.Providers;

public class Slot370MaasSpinResponseProvider : IProvider<Slot370MaasSpinModel, SpinResponse>
{
    public SpinResponse? ConvertObject(Slot370MaasSpinModel obj)
    {
        var target = new SpinResponse();

        Map(obj, target);
        return target;
    }

    public void Map(Slot370MaasSpinModel source, SpinResponse target)
    {
        // These flags are the same for every spin: level experience is on and extra win is off.
        target.AsyncFlows = new AsyncFlowModel
        {
            LevelExperience = true,
            ExtraWin = false
        };

        target.ViewReels = source.ViewReels;
        target.WinType = source.WinType;
        target.WinLines = source.WinLines;
        target.WinAmount = source.WinAmount;
        // CollapsingWinAmount gets the plain win amount, so both fields always match.
        target.CollapsingWinAmount = source.WinAmount;
        target.Bet = new Bet { Value = source.Bet };

        target.CurrentFreeSpins = source.CurrentFreeSpinCount;
        target.TotalFreeSpins = source.TotalFreeSpinCount;
        target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;

        target.FreeSpins = new FreeSpin
        {
            Count = source.CurrentFreeSpinCount,
            IsBegin = source.IsAnyFreeSpins && (source.CurrentFreeSpinCount == source.TotalFreeSpinCount || source.NewFreeSpinCount > 0)
        };

        // A spin counts as a scatter only when it awarded new free spins.
        target.IsScatter = source.NewFreeSpinCount > 0;
        target.Features = [];
    }
}
