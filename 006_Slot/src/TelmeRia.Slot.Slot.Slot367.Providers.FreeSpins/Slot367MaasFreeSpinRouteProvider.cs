/*
 * Maps a free-spin server response into the shared Slot367 spin model. It fills reels, win data,
 * free-spin counters, balance, progress, respin state and scatter values, and hands each nested
 * section to its helper provider. Map writes into an existing target, so fields whose optional
 * source section is null keep the target's previous values. ConvertObject always starts from a
 * fresh model.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot367.Providers.Respins;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Providers.FreeSpins
{
    public class Slot367MaasFreeSpinRouteProvider : IProvider<Slot367MaasFreeSpinResponse, Slot367MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot367ScatValuesProvider _scatValuesProvider;

        public Slot367MaasFreeSpinRouteProvider(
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

        public Slot367MaasSpinModel ConvertObject(Slot367MaasFreeSpinResponse obj)
        {
            Slot367MaasSpinModel model = new Slot367MaasSpinModel();
            Map(obj, model);
            return model;
        }

        public void Map(
            Slot367MaasFreeSpinResponse source,
            Slot367MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The converted reels are transposed before they are stored. The ReelCount set below
            // is taken from this transposed list.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            // Missing free-spin, accumulated-win and free-spins-won sections become 0 instead of
            // throwing.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // WinLines starts as an empty list, so it is never null even when the response has no
            // combinations.
            target.WinLines = new List<Line>();

            if (source.Combinations != null)
            {
                // This mutates the source DTO, setting its ReelCount from the view reels before
                // the combinations are converted.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            // When balance or progressions are absent, the target keeps whatever value it already
            // held.
            if (source.UserBalance != null)
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;

            if (source.Progressions != null)
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);

            // A missing respin mode becomes None. Any other id is cast to the enum without a range
            // check.
            target.RespinMode = (Slot367RespinMode)(source.RespinMode?.Id ?? (int)Slot367RespinMode.None);

            // Only the first counter is used and any later ones are ignored. With no counters,
            // ReSpinCount is left unchanged.
            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                var firstReSpin = source.ReSpins.Counters.ElementAt(0);
                target.ReSpinCount = firstReSpin.CurrentAmount;
            }

            if (source.ScatIcons != null)
            {
                target.ScatValues = _scatValuesProvider.Convert(source.ScatIcons);
            }
        }
    }
}
