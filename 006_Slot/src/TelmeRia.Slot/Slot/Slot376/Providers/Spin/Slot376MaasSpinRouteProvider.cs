/*
 * Maps a base-game spin response onto the shared spin model. Route, game field, win info, win type
 * and user balance are read without null checks. It derives the free-spin counters and the
 * IsAnyFreeSpins flag, copies the bet and average bet, and fills optional sections only when
 * present. Unlike the free-spin mapper, it converts win lines before writing mystery icon
 * replacements into the view reels.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Providers.MysteryReplacement;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot376.Providers.Spin;

public class Slot376MaasSpinRouteProvider : IProvider<Slot376MaasSpinResponse, Slot376MaasSpinModel>
{
    private readonly ViewReelsProvider _reelsProvider;
    private readonly WinLinesProvider _winLinesProvider;
    private readonly ISlot376MysteryIconProvider _mysteryIconProvider;
    private readonly Slot366ProgressStateProvider _progressStateProvider;
    private readonly Slot366ProgressUpdateProvider _progressUpdateProvider;
    private readonly ISlot376ViewReelsModifier _viewReelsModifier;

    public Slot376MaasSpinRouteProvider(
        ViewReelsProvider reelsProvider,
        WinLinesProvider winLinesProvider,
        ISlot376MysteryIconProvider mysteryIconProvider,
        Slot366ProgressStateProvider progressStateProvider,
        Slot366ProgressUpdateProvider progressUpdateProvider,
        ISlot376ViewReelsModifier viewReelsModifier)
    {
        _reelsProvider = reelsProvider;
        _winLinesProvider = winLinesProvider;
        _mysteryIconProvider = mysteryIconProvider;
        _progressStateProvider = progressStateProvider;
        _progressUpdateProvider = progressUpdateProvider;
        _viewReelsModifier = viewReelsModifier;
    }

    public Slot376MaasSpinModel ConvertObject(Slot376MaasSpinResponse obj)
    {
        Slot376MaasSpinModel model = new();
        Map(obj, model);
        return model;
    }

    public void Map(Slot376MaasSpinResponse source, Slot376MaasSpinModel target)
    {
        target.NextRoute = source.Route.Next;
        // The grid is transposed before its outer count is used as the reel count for win lines.
        target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
        
        if (source.Combinations != null)
        {
            // The reel count is written onto the response DTO, but the win line converter on the
            // next line is still called when Combinations is null.
            source.Combinations.ReelCount = target.ViewReels.Count;
        }

        target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
        target.WinAmount = source.WinInfo.WinAmount;
        target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
        target.BalanceInCoins = source.UserBalance.BalanceInCoins;
        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
        
        target.AverageBet = source.AverageBet;
        target.Bet = source.Bet;
        target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
        target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        // The flag is true only when a FreeSpins section exists with a positive total, so a
        // present section with total 0 gives false; the response mapper uses this flag to decide
        // IsBegin.
        target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
        target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

        if (source.WildReelsByBet != null)
        {
            target.WildReelsByBet = source.WildReelsByBet;
        }

        if (source.MysteryIcon != null)
        {
            target.MysteryIconReplacements = _mysteryIconProvider.Convert(source.MysteryIcon);
            // This runs after win lines are built; true is passed here, while the free-spin mapper
            // passes false.
            _viewReelsModifier.UpdateViewReels(target.ViewReels, target.MysteryIconReplacements.MysteryIconReplacements, true);
        }

        // Both the state and the update come from the same progressions data, and the response
        // mapper uses the update only when the state is null.
        if (source.Progressions != null)
        {
            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
        }

        if (source.FreeSpinMode != null)
        {
            target.FreeSpinModeId = source.FreeSpinMode.ModeId;
        }
    }
}
