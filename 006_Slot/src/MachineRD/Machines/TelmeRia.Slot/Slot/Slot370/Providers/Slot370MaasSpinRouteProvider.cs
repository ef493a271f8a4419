/*
 * Converts a regular spin server response into the Slot370 spin model. The reels are converted and
 * transposed first, and their count is written into the combinations before win lines are built.
 * It fills bet, average bet, balance and free-spin counters. It also sets IsAnyFreeSpins, which
 * the response provider later uses to decide whether free spins begin.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot370.Providers;

public class Slot370MaasSpinRouteProvider : IProvider<Slot370MaasSpinResponse, Slot370MaasSpinModel>
{
    private readonly ViewReelsProvider _reelsProvider;
    private readonly WinLinesProvider _winLinesProvider;

    public Slot370MaasSpinRouteProvider(
        ViewReelsProvider reelsProvider,
        WinLinesProvider winLinesProvider)
    {
        _reelsProvider = reelsProvider;
        _winLinesProvider = winLinesProvider;
    }

    public Slot370MaasSpinModel? ConvertObject(Slot370MaasSpinResponse obj)
    {
        var target = new Slot370MaasSpinModel();
        Map(obj, target);

        return target;
    }

    public void Map(Slot370MaasSpinResponse source, Slot370MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;
        // ViewReels.Count after transposing is the reel count passed to the win-line conversion.
        target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

        if (source.Combinations != null)
        {
            // ReelCount is set only when combinations exist, but the win-line conversion below is
            // called in both cases.
            source.Combinations.ReelCount = target.ViewReels.Count;
        }

        target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);

        target.WinAmount = source.WinInfo.WinAmount;

        target.WinType = source
            .WinType
            .WinType
            .ParseValuedEnum(ExtraWinType.None);

        // UserBalance is read without a null check here, so a regular spin response has to carry
        // it.
        target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

        target.AverageBet = source.AverageBet;
        // The bet is truncated to a whole number by the cast to long.
        target.Bet = (long) source.Bet;
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        // Needs both a FreeSpins block and a positive total; a block whose total is 0 gives false.
        target.IsAnyFreeSpins = source.FreeSpins != null && (target.TotalFreeSpinCount > 0);

        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

        // When no progressions are sent, the model's Progressions keeps its existing value.
        if (source.Progressions!=null)
        {
            target.Progressions = source.Progressions;
        }

        if (source.StartMiniGame != null)
            target.StartMiniGame = source.StartMiniGame;

        target.IsBonusWheel = source.StartMiniGame != null;
    }
}
