/*
 * Converts the server's spin response into the internal spin model that the spin response provider
 * reads. Map hands reels, win lines, mystery icons and progressions to injected providers and
 * copies wins, balance, bets and free-spin counters itself. Step order matters wherever one result
 * feeds the next.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.MysteryIcon;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot377.Providers.Spin
{
    public class Slot377MaasSpinRouteProvider : IProvider<Slot377MaasSpinResponse, Slot377MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot377MysteryIconProvider _mysteryIconsProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;

        public Slot377MaasSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider, ISlot377MysteryIconProvider mysteryIconsProvider, ProgressUpdateProvider progressUpdateProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _mysteryIconsProvider = mysteryIconsProvider;
            _progressUpdateProvider = progressUpdateProvider;
        }

        public Slot377MaasSpinModel ConvertObject(Slot377MaasSpinResponse obj)
        {
            var model = new Slot377MaasSpinModel();

            Map(obj, model);

            return model;
        }

        public void Map(Slot377MaasSpinResponse source, Slot377MaasSpinModel target)
        {
            // Route, WinInfo, WinType and UserBalance are dereferenced directly, so each must be
            // present in the response.
            target.NextRoute = source.Route.Next;
            // Reels from ViewReelsProvider are transposed before use; the start-game route keeps
            // them as returned.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            if (source.Combinations != null)
            {
                // ReelCount is taken from the transposed reels and must be set before the
                // win-lines provider reads Combinations, so this assignment has to stay above that
                // call.
                source.Combinations.ReelCount = target.ViewReels.Count;
            }
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.WinOnly);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // Free spins count as active only when the block exists and its total is above zero,
            // so a block with total 0 gives false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.MysteryIconReplacements = _mysteryIconsProvider.Convert(source.MysteryIcon);

            // Without progressions, ProgressUpdate stays unset and the response provider skips the
            // progress update.
            if (source.Progressions is not null)
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }

            // Zero when the spin carries no pick-bonus game.
            target.BonusGamePicksLeft = source.PickBonusGame?.PicksLeft ?? 0;
        }
    }
}
