/*
 * Drives the countdown shown on red sticky icons during re-spins, using per-position jackpot
 * counters from the latest spin response, or from the start-game response when no spin response is
 * current. Each red icon that carries a nonzero value is looked up by its reel position. A found
 * counter is displayed, and a counter that has reached zero triggers the jackpot reveal. An icon
 * with no counter entry gets a jackpot label instead. Jackpot types come from the icon id via the
 * icons config.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot390.Api;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Jackpots;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    public class Slot390StickyJackpotCounterController
    {
        private readonly IStickyIconController _stickyIconController;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly Slot390IconsConfig _iconsConfig;
        private readonly Slot390JackpotPanelController _jackpotPanelController;

        public Slot390StickyJackpotCounterController(
            IStickyIconController stickyIconController,
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            Slot390IconsConfig iconsConfig,
            Slot390JackpotValueProvider jackpotValueProvider,
            Slot390JackpotPanelController jackpotPanelController)
        {
            _stickyIconController = stickyIconController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
            _jackpotPanelController = jackpotPanelController;
        }

        /// <summary>
        /// Icons are processed one after another, and each awaited animation finishes before the
        /// next icon starts. If there are no counters at all, nothing happens, not even jackpot
        /// labels.
        /// </summary>
        public async Task UpdateCountersAsync(CancellationToken token, bool isRestore = false)
        {
            var counters = GetCounters();
            if (counters.IsNullOrEmpty()) return;

            var icons = _stickyIconController.GetIcons<Slot390BaseStickyIcon>();

            foreach (var icon in icons)
            {
                // Only red icons holding a nonzero value take part; other sticky icon kinds and
                // empty red icons are skipped.
                if (icon is Slot390RedStickyIconUiControl redIcon && redIcon.CurrentValue != 0)
                {
                    if (counters.TryGetValue(GetFormatPosition(redIcon), out var counterValue))
                    {
                        redIcon.UpdateCounter(counterValue);
                        redIcon.ShowCounter();
                        if (counterValue == 0)
                        {
                            var jackpotType = GetJackpotType(redIcon.IconId);
                            // On restore the panel win animation is skipped so a reloaded session
                            // does not replay it, but the icon still shows its jackpot state.
                            if (!isRestore)
                            {
                                await _jackpotPanelController.ShowWinAnimationsAsync(jackpotType, token);
                            }
                            await redIcon.ShowJackpotAsync(jackpotType, token);
                        }
                        // The continue keeps an icon that has a counter from also getting the
                        // label below.
                        continue;
                    }

                    // A red icon with a value but no counter entry for its position only shows the
                    // jackpot label.
                    await redIcon.ShowJackpotLabelAsync(token);
                }
            }
        }

        /// <summary>
        /// Builds the counter dictionary key from the icon position; an icon at column 2, row 1
        /// maps to "P_2_1".
        /// </summary>
        private string GetFormatPosition(Slot390RedStickyIconUiControl red) =>
            $"P_{red.CurrentPosition.X}_{red.CurrentPosition.Y}";

        /// <summary>
        /// The start-game counters are used only when no spin response is current. This can return
        /// null, which the caller treats like an empty result.
        /// </summary>
        private Dictionary<string, int> GetCounters()
        {
            if (_responseProvider.Current == null)
            {
                return _startGameResponseProvider.Current?.JackpotCounters;
            }

            return _responseProvider.Current.JackpotCounters;
        }

        private NamedJackpot GetJackpotType(int redIconId)
        {
            if (_iconsConfig.RsJackpotIdToNamedJackpot.TryGetValue(redIconId.ToString(), out var name) &&
                NamedJackpot.TryParse(name, true, out NamedJackpot result))
            {
                return result;
            }
            // Used when the icon id has no mapping or the mapped name does not parse; it matches
            // no named member, so callers receive a value outside the named jackpots.
            return (NamedJackpot)(-1);
        }
    }
}
