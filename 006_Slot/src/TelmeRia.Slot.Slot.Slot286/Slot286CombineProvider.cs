/*
 * Walks the visible reel grid of the current spin response reel by reel, with lines in ascending
 * order. Each special icon goes to the controller that owns its kind: multiplier cash icons,
 * jackpot progression icons, or extra free-spin icons. Every handler call is awaited before the
 * next cell is checked, so substitutions run one cell at a time in grid order. The jackpot icon
 * set is built on first use from the progression config.
 */
namespace TelmeRia.Slot.Slot.Slot286
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Core.BaseGame;
    using Core.ReelNetAPI;
    using FreeSpins;
    using JackpotProgression;
    using CashIcons;

    internal class Slot286CombineProvider
    {
        private readonly Slot286CashIconsConfig _cashIconsConfig;
        private readonly Slot286CoinsSubstitutionController _coinsController;
        private readonly Slot286ExtraConfig _extraFreeSpinsConfig;
        private readonly Slot286ExtraController _extraFreeSpinsController;
        /// <summary>
        /// Flattens the icon lists of every FreeSpinsJackpots entry. Lazy caches the SelectMany
        /// query itself, not a materialized list, so each Contains call enumerates the config
        /// again.
        /// </summary>
        private readonly Lazy<IEnumerable<int>> _jackpotIconsList;
        private readonly Slot286FlyJackpotController _progressionController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot286CombineProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot286CashIconsConfig cashIconsConfig,
            Slot286CoinsSubstitutionController coinsController,
            Slot286JackpotProgressionConfig jackpotProgressionConfig,
            Slot286FlyJackpotController progressionController,
            Slot286ExtraConfig extraFreeSpinsConfig,
            Slot286ExtraController extraFreeSpinsController)
        {
            _responseProvider = responseProvider;
            _cashIconsConfig = cashIconsConfig;
            _coinsController = coinsController;
            _extraFreeSpinsConfig = extraFreeSpinsConfig;
            _progressionController = progressionController;
            _extraFreeSpinsController = extraFreeSpinsController;
            
            _jackpotIconsList = new Lazy<IEnumerable<int>>(() =>
                jackpotProgressionConfig.FreeSpinsJackpots.SelectMany(i => i.Value));
        }

        public async Task SetSubstituteIconsAsync(CancellationToken token)
        {
            // Indexed as viewReels[reel][line]. Each reel's line count is read separately, so
            // reels of different heights are walked fully.
            var viewReels = _responseProvider.Current.ViewReels;

            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                {
                    // Checked once per cell, so a cancelled token stops the pass between
                    // substitutions by throwing OperationCanceledException.
                    token.ThrowIfCancellationRequested();

                    var icon = viewReels[reel][line];

                    // The order of these checks sets priority. An icon found in several sets is
                    // handled only by the first match: multiplier, then jackpot, then extra free
                    // spins. For example, an icon in both the multiplier and jackpot sets goes
                    // only to the coins controller. Icons in no set are skipped.
                    if (_cashIconsConfig.MultiplierIcons.Contains(icon))
                    {
                        await _coinsController.SubstituteIconAsync(new IconIndex(reel, line, icon), token);
                        continue;
                    }

                    if (_jackpotIconsList.Value.Contains(icon))
                    {
                        // Jackpot icons are passed with their grid position to the fly controller
                        // rather than substituted here.
                        await _progressionController.MoveProgressToAsync(new IconIndex(reel, line, icon), token);
                        continue;
                    }

                    if (_extraFreeSpinsConfig.AdditionalIcons.Contains(icon))
                    {
                        await _extraFreeSpinsController.SubstituteIconAsync(new IconIndex(reel, line, icon), token);
                    }
                }
            }
        }
    }
}
