/*
 * Maps a regular spin server response onto a new Slot408 spin model. Reels are converted and then
 * transposed, and the reel count is written onto the combinations before the win lines are built.
 * Free-spin counts default to zero when the free-spin block or award is missing. Milestones go
 * through the milestone converter, which compares them with what it converted last.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers.Progression;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot408.Providers.Spin;

public class Slot408MaasSpinRouteProvider : IProvider<Slot408MaasSpinResponse, Slot408MaasSpinModel>
{
    private readonly ViewReelsProvider _reelsProvider;
    private readonly WinLinesProvider _winLinesProvider;
    private readonly ISlot408MilestoneConverter _milestoneConverter;

    public Slot408MaasSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider,
        ISlot408MilestoneConverter milestoneConverter)
    {
        _reelsProvider = reelsProvider;
        _winLinesProvider = winLinesProvider;
        _milestoneConverter = milestoneConverter;
    }

    public Slot408MaasSpinModel ConvertObject(Slot408MaasSpinResponse obj)
    {
        var spinModel = new Slot408MaasSpinModel();
        Map(obj, spinModel);
        return spinModel;
    }

    public void Map(Slot408MaasSpinResponse source, Slot408MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;
        // Transpose swaps the grid's axes, and the resulting Count is used as the reel count
        // below.
        target.ViewReels = ViewReelsExtensions.Transpose(_reelsProvider.ConvertObject(source.GameField));
        if (source.Combinations != null)
            source.Combinations.ReelCount = target.ViewReels.Count;
        target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
        target.WinAmount = source.WinInfo.WinAmount;
        target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
        target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
        target.AverageBet = source.AverageBet;
        target.Bet = source.Bet;
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        // Active only when the free-spin block exists and its total is above zero. For example, a
        // total of 0 gives false even if the block is present.
        target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;

        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
        // When milestones are absent the converter is not called, so its stored baseline stays
        // unchanged.
        if (source.Milestones is not null)
        {
            target.Milestones = _milestoneConverter.Convert(source.Milestones);
        }
    }

}
