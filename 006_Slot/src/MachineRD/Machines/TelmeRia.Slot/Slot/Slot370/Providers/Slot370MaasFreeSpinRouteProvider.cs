/*
 * Converts a free-spin server response into the same spin model that the regular spin route
 * produces, so both routes hand on one model type. The reels are converted and transposed first,
 * because their count feeds the win-line conversion. Free-spin counters, accumulated win and newly
 * won spins fall back to 0 when their blocks are absent. Balance and mini-game data are copied
 * only when present.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot370.Providers;

public class Slot370MaasFreeSpinRouteProvider : IProvider<Slot370MaasFreeSpinResponse, Slot370MaasSpinModel>
{
    private readonly ViewReelsProvider _reelsProvider;
    private readonly WinLinesProvider _winLinesProvider;

    public Slot370MaasFreeSpinRouteProvider(
        ViewReelsProvider reelsProvider,
        WinLinesProvider winLinesProvider)
    {
        _reelsProvider = reelsProvider;
        _winLinesProvider = winLinesProvider;
    }

    public Slot370MaasSpinModel? ConvertObject(Slot370MaasFreeSpinResponse obj)
    {
        var target = new Slot370MaasSpinModel();
        Map(obj, target);

        return target;
    }

    public void Map(Slot370MaasFreeSpinResponse source, Slot370MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;

        // Transposing turns the converted field around, so ViewReels.Count is the reel count that
        // the win-line conversion needs below.
        target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

        target.WinAmount = source.WinInfo.WinAmount;

        target.WinType = source
            .WinType
            .WinType
            .ParseValuedEnum(ExtraWinType.None);

        // A response without a FreeSpins block yields 0 for both the current and total counts, not
        // null.
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;

        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

        // Starts as an empty list so the model never carries null win lines when the response has
        // no Combinations.
        target.WinLines = [];

        if (source.Combinations != null)
        {
            // Writes onto the source DTO before conversion, because the win-line provider reads
            // ReelCount from the combinations object itself.
            source.Combinations.ReelCount = target.ViewReels.Count;

            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
        }

        // When UserBalance is missing, BalanceInCoins keeps whatever value the new model already
        // holds.
        if (source.UserBalance != null)
        {
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        }

        if (source.StartMiniGame != null)
            target.StartMiniGame = source.StartMiniGame;

        // IsBonusWheel is true exactly when a mini-game start was sent, and false otherwise.
        target.IsBonusWheel = source.StartMiniGame != null;
    }
}
