/*
 * Maps a respin response from the server into the shared spin model, passing each part to an
 * injected converter. It copies the route, the reels, win, balance and free-spin figures, the
 * first respin counter, win lines, scat values, progress, the respin mode, the first social
 * jackpot, boost icons and boost upgrades. Most sections are optional; when they are absent the
 * model keeps its defaults, and the count fields get zero. The order of steps matters: reel
 * conversion must come before win lines, and scat values must come before boost upgrades, because
 * the later steps read what the earlier ones wrote into the target.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public class Slot367MaasReSpinRouteProvider : IProvider<Slot367MaasReSpinResponse, Slot367MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot367PositionsProvider _positionsProvider;
        private readonly ISlot367ScatValuesProvider _scatValuesProvider;
        private readonly ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot367BoostUpgradesProvider _boostUpgradesProvider;
        private readonly ISlot367BoostIconsConverter _boostIconsConverter;

        public Slot367MaasReSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ISlot367PositionsProvider positionsProvider,
            ISlot367ScatValuesProvider scatValuesProvider,
            ProgressUpdateProvider progressUpdateProvider,
            ISlot367BoostUpgradesProvider boostUpgradesProvider,
            ISlot367BoostIconsProvider boostIconsProvider,
            ISlot367BoostIconsConverter boostIconsConverter)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _positionsProvider = positionsProvider;
            _scatValuesProvider = scatValuesProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _boostUpgradesProvider = boostUpgradesProvider;
            _boostIconsConverter = boostIconsConverter;
        }

        /// <summary>
        /// Creates a fresh model and fills it through Map.
        /// </summary>
        public Slot367MaasSpinModel ConvertObject(Slot367MaasReSpinResponse obj)
        {
            var result = new Slot367MaasSpinModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot367MaasReSpinResponse source, Slot367MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            // The transposed grid's Count is used further down as the reel count for win-line
            // conversion.
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            
            if (source.WinInfo != null)
            {
                target.WinAmount = source.WinInfo.WinAmount;
            }

            if (source.WinType != null)
            {
                // An unrecognised win type string falls back to the default ExtraWinType.
                target.WinType = source.WinType.WinType.ParseValuedEnum(default(ExtraWinType), true);
            }

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // Both accumulated-win fields receive the same value, or 0 when AccumulatedWin is
            // absent.
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            // Starts as an empty list so WinLines is not null when Combinations is missing.
            target.WinLines = new List<Line>();

            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                // Only the first counter is read; any others are ignored.
                Slot367RespinCounter counter = source.ReSpins.Counters.ElementAt(0);
                target.ReSpinCount = counter.CurrentAmount;
            }
            
            if (source.Combinations != null)
            {
                // Writes the reel count into the source DTO itself before converting, so the input
                // object is changed.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.ReSpinWinSum != null)
            {
                target.ReSpinWinSumAmount = source.ReSpinWinSum.WinAmount;
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }

            if (source.ScatIcons != null)
            {
                target.ScatValues = _scatValuesProvider.Convert(source.ScatIcons);
            }

            if (source.Progressions != null)
            {
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }

            // The mode id is cast directly to the enum, so an id with no matching member gives an
            // undefined enum value rather than an error.
            target.RespinMode = source.RespinMode != null ? (Slot367RespinMode) source.RespinMode.Id : Slot367RespinMode.None;

            if (source.SocialJackpot != null && !source.SocialJackpot.SocialJackpots.IsNullOrEmpty())
            {
                target.SocialJackpot = source.SocialJackpot.SocialJackpots.FirstOrDefault();
            }

            if (source.Boost != null)
            {
                // May set null when the boost block has no icons.
                target.BoostIconsModels = _boostIconsConverter.Convert(source.Boost);
            }

            if (source.BoostUpgrades != null)
            {
                target.StickyIconsUpgradeSteps = _boostUpgradesProvider.GetUpgrades(source.BoostUpgrades);
                // Reads target.ScatValues, which was set above from ScatIcons. This call must
                // therefore stay after the scat value conversion.
                target.BoostScatInitalValues = _boostUpgradesProvider.UpdateToInitialValues(source.BoostUpgrades, target.ScatValues);
            }
        }
    }
}
