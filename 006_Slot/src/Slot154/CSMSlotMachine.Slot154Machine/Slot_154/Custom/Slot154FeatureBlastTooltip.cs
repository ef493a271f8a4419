/*
 * Tracks whether the feature-blast tooltip is shown and opens and closes it through the item.
 * While it is shown, any touch-up closes it. A logo click sets a flag that lets the next touch-up
 * pass without closing. The state starts as "default", so IsShowed is false until the first show.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne;
using Monosyne.Input;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    internal class Slot154FeatureBlastTooltip
    {
        public bool IsShowed => _state == Slot154FeatureBlastItem.Show;

        private string _state;
        /// <summary>
        /// Set by a logo click. If the tooltip was already shown, the flag stays set and the next
        /// touch-up only clears it, so the tooltip stays open once more.
        /// </summary>
        private bool _isLogoClicked;

        private readonly Game _game;
        private readonly Slot154FeatureBlastItem _tooltip;

        public Slot154FeatureBlastTooltip(Slot154FeatureBlastItem tooltip, MachineEnvironment environment)
        {
            _tooltip = tooltip;
            _game = environment.Game;

            _state = "default";
        }

        public Task OnLogoClickedAsync()
        {
            _isLogoClicked = true;

            return ShowAsync();
        }

        public async Task ShowAsync()
        {
            if (!IsShowed)
            {
                await _tooltip.ShowTooltipAsync();
                // The touch handler is attached only after the show animation completes.
                _game.Platform.TouchPanel.Up += TouchPanelOnUpAsync;

                _isLogoClicked = false;
            }

            // Set whether or not a show was needed, so repeated calls never stack touch handlers.
            _state = Slot154FeatureBlastItem.Show;
        }

        public void Deinitialize()
        {
            _game.Platform.TouchPanel.Up -= TouchPanelOnUpAsync;
        }

        private Task HideAsync()
        {
            return DeactivateAsync();
        }
        
        private async Task DeactivateAsync()
        {
            if (IsShowed)
            {
                // Detaching before the hide animation keeps touches during that animation from
                // starting another hide.
                _game.Platform.TouchPanel.Up -= TouchPanelOnUpAsync;
                await _tooltip.HideTooltipAsync();
            }

            _state = Slot154FeatureBlastItem.Hide;
        }

        private async void TouchPanelOnUpAsync(Touch touch, Touch touch1)
        {
            if (_isLogoClicked)
            {
                _isLogoClicked = false;
            }
            else
            {
                await HideAsync();
            }
        }
    }
}
