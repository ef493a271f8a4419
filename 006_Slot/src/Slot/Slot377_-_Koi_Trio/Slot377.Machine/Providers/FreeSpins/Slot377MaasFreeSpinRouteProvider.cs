/*
 * Maps a free-spin server response onto the spin model used by the machine. Reels, win lines,
 * mystery icon replacements and progression updates are handed to injected converters.
 * ConvertObject builds a fresh model and fills it through Map, and Map can also refill an existing
 * model. Missing optional sections become zero or an empty list, or leave the target's current
 * value in place.
 */
namespace TelmeRia.Slot.Slot.Slot377.Providers.FreeSpins
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Core.ReelNetAPI.Model;
    using TelmeRia.Shared.Maas.Providers;
    using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
    using TelmeRia.Slot.Slot.Slot377.Model;
    using TelmeRia.Slot.Slot.Slot377.Providers.MysteryIcon;

    using Monosyne.Ext;

    public class Slot377MaasFreeSpinRouteProvider : IProvider<Slot377MaasFreeSpinResponse, Slot377MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;

        private readonly WinLinesProvider _winLinesProvider;

        private readonly ISlot377MysteryIconProvider _mysteryIconsProvider;

        private readonly ProgressUpdateProvider _progressUpdateProvider;

        public Slot377MaasFreeSpinRouteProvider(
            ViewReelsProvider reelsProvider, 
            WinLinesProvider winLinesProvider, 
            ProgressUpdateProvider progressUpdateProvider, 
            ISlot377MysteryIconProvider mysteryIconsProvider)
        {
            this._reelsProvider = reelsProvider;
            this._winLinesProvider = winLinesProvider;
            this._progressUpdateProvider = progressUpdateProvider;
            this._mysteryIconsProvider = mysteryIconsProvider;
        }

        public Slot377MaasSpinModel ConvertObject(Slot377MaasFreeSpinResponse obj)
        {
            var result = new Slot377MaasSpinModel();
            this.Map(obj, result);
            return result;
        }

        /// <summary>
        /// Steps run in order because the win-line conversion reads the reel count from ViewReels,
        /// which is filled first.
        /// </summary>
        public void Map(Slot377MaasFreeSpinResponse source, Slot377MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            // The converted reels are transposed before being stored, and their count later drives
            // the win-line reel count.
            target.ViewReels = this._reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);

            // A missing FreeSpins, AccumulatedWin or FreeSpinWon section yields 0 rather than
            // keeping an older value.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            // Win lines are reset first, so a reused model ends with an empty list, not the
            // previous spin's lines, when Combinations is absent.
            target.WinLines = new System.Collections.Generic.List<Line>();
            if (source.Combinations != null)
            {
                // The combinations DTO is changed here and gets the reel count taken after
                // transposition.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = this._winLinesProvider.ConvertObject(source.Combinations);
            }

            // Balance is written only when sent, so a reused target keeps its prior balance
            // otherwise.
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            // Called even when MysteryIcon is missing, so the converter has to handle a null
            // section.
            target.MysteryIconReplacements = this._mysteryIconsProvider.Convert(source.MysteryIcon);

            // Like the balance, ProgressUpdate is left unchanged when Progressions is absent.
            if (source.Progressions != null)
            {
                target.ProgressUpdate = this._progressUpdateProvider.ConvertObject(source.Progressions);
            }

            target.BonusGamePicksLeft = source.PickBonusGame?.PicksLeft ?? 0;
        }
    }
}
