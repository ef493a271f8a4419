/*
 * Maps a free-spin server response onto a new Slot408 spin model. Reels are converted and
 * transposed, and win lines are built only when combinations exist. Optional sections such as
 * free-spin counts, balance, social jackpot and jackpots fall back to zero or are left unset when
 * absent.
 */
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot408.Providers.FreeSpins;

public class Slot408MaasFreeSpinRouteProvider : IProvider<Slot408MaasFreeSpinResponse, Slot408MaasSpinModel>
{
    private readonly ViewReelsProvider _reelsProvider;
    private readonly WinLinesProvider _winLinesProvider;

    public Slot408MaasFreeSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider)
    {
        _reelsProvider = reelsProvider;
        _winLinesProvider = winLinesProvider;
    }

    public Slot408MaasSpinModel ConvertObject(Slot408MaasFreeSpinResponse obj)
    {
        var spinModel = new Slot408MaasSpinModel();
        Map(obj, spinModel);
        return spinModel;
    }

    public void Map(Slot408MaasFreeSpinResponse source, Slot408MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;
        // Transpose swaps the converted grid's axes, and the Count of the result is what is later
        // passed on as the reel count.
        target.ViewReels = ViewReelsExtensions.Transpose(_reelsProvider.ConvertObject(source.GameField));
        target.WinAmount = source.WinInfo.WinAmount;
        target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
        // Starts empty so WinLines is never null when the response has no combinations.
        target.WinLines = new();
        if (source.Combinations != null)
        {
            // Writes the reel count onto the source DTO before the win-line conversion reads it.
            source.Combinations.ReelCount = target.ViewReels.Count;
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
        }

        if (source.UserBalance != null)
        {
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        }

        if (source.SocialJackpot != null && !source.SocialJackpot.SocialJackpots.IsNullOrEmpty())
        {
            // Only the first social jackpot entry is kept.
            target.SocialJackpot = source.SocialJackpot.SocialJackpots.FirstOrDefault();
        }

        if (source.Jackpots is not null && !source.Jackpots.RewardData.IsNullOrEmpty())
        {
            // Set only for a non-empty list, so an empty one leaves Jackpots at its default.
            target.Jackpots = source.Jackpots.RewardData;
        }

        target.MysteryIcon = source.MysteryIcon;
    }
}
