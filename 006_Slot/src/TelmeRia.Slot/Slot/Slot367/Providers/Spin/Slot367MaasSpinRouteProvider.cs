/*
 * Maps a base-spin server response into the spin model. WinInfo, WinType and UserBalance must be
 * present, since they are read directly. Beyond the respin mapping, it also fills the bet, the
 * average bet, the new free-spin count and IsAnyFreeSpins, which the spin response provider uses
 * for its free-spin start flag. Reels are converted first because their count sets the reel count
 * for win lines.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;
using System.Linq;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Providers.Respins;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Spin
{
    public class Slot367MaasSpinRouteProvider : IProvider<Slot367MaasSpinResponse, Slot367MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot367ScatValuesProvider _scatValuesProvider;
        private const int EmptyIconId = -1;

        public Slot367MaasSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ProgressUpdateProvider progressUpdateProvider,
            ISlot367ScatValuesProvider scatValuesProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _scatValuesProvider = scatValuesProvider;
        }

        public Slot367MaasSpinModel ConvertObject(Slot367MaasSpinResponse obj)
        {
            var result = new Slot367MaasSpinModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot367MaasSpinResponse source, Slot367MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            // Combinations can be null.
            if (source.Combinations != null)
            {
                // The reel count comes from the transposed grid and must be set before the win
                // lines are converted.
                source.Combinations.ReelCount = target.ViewReels.Count;
            }

            // Called even when Combinations is null, so in that case the win-line converter
            // receives null.
            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(default(ExtraWinType), true);
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // True only when a free-spin block exists and its total is above zero. An explicit
            // zero total counts as no free spins.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            if (source.Progressions != null)
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }

            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                // Only the first respin counter is used.
                Slot367RespinCounter counter = source.ReSpins.Counters.ElementAt(0);
                target.ReSpinCount = counter.CurrentAmount;
            }

            if (source.ScatIcons != null)
            {
                target.ScatValues = _scatValuesProvider.Convert(source.ScatIcons);
            }

            // The id is cast straight to the enum; when RespinMode is absent the mode is None.
            target.RespinMode = source.RespinMode != null ? (Slot367RespinMode)source.RespinMode.Id : Slot367RespinMode.None;
        }
    }
}
