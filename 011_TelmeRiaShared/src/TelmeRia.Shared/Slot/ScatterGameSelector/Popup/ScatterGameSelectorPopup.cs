/*
 * A popup of numbered choice buttons. Configure finds the buttons by formatting a name pattern
 * with each index, and also wires an optional start button. With a start button, a click only
 * records the choice and enables start, and start confirms it; without one, a click confirms at
 * once. Confirming disables the buttons, plays the chosen button's "selected" animation, and only
 * then raises ButtonSelected.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.ScatterGameSelector;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Shared.Slot.ScatterGameSelector.Popup
{
    /// <summary>
    /// The scatter game's choice: the player picks one of the buttons (and confirms it with the start button, where the
    /// scene has one); the component asks the server, the popup shows what was won and closes.
    /// </summary>
    [SlotResource("slot/popups/scatter/scene.object")]
    public class ScatterGameSelectorPopup : PopupV3Layout<Unit>
    {
        private const string SelectedButtonState = "selected";

        private AbstractButtonNode _startButton;

        public ButtonNode[] Buttons { get; private set; } = new ButtonNode[0];

        /// <summary>
        /// Stays -1 until a button is clicked; OnStartButtonClicked uses this to tell that nothing
        /// has been chosen yet.
        /// </summary>
        public int SelectedButtonId { get; private set; } = -1;

        /// <summary>The button the player chose, once its animation is done.</summary>
        public event Action<int> ButtonSelected;

        public ScatterGameSelectorPopup(ContainerNode node) : base(node)
        {
        }

        public void Configure(ScatterPopupConfigurationDto dto)
        {
            // For example, the pattern "btn_{0}" with a count of 3 looks up btn_0, btn_1 and
            // btn_2.
            Buttons = Enumerable.Range(0, dto.ButtonCount)
                                .Select(i => _sceneObject.FindById<ButtonNode>(string.Format(dto.ButtonNamePattern, i)))
                                .ToArray();

            for (var i = 0; i < Buttons.Length; i++)
            {
                // The loop variable is copied so that each handler captures its own index rather
                // than the shared i.
                var index = i;
                Buttons[i].Clicked += () => OnButtonClicked(index);
            }

            // The scene may lack a start button; when none is found, clicks on the choice buttons
            // confirm directly.
            _startButton = _sceneObject.TryFindById<AbstractButtonNode>(dto.StartButtonNamePattern);

            if (_startButton != null)
            {
                _startButton.Disabled = dto.StartButtonDisabledByDefault;
                _startButton.Clicked += OnStartButtonClicked;
            }

            OnConfigure(dto);
        }

        protected virtual void OnConfigure(ScatterPopupConfigurationDto dto)
        {
        }

        protected virtual Task AnimateSelectedButtonAsync()
        {
            return Buttons[SelectedButtonId].PostStateMachineEventAsync(SelectedButtonState, _cancelationToken);
        }

        /// <summary>Shows what the choice gave; the popup closes at its end.</summary>
        public virtual void ShowFinalAnimation(GameSelected gameSelected)
        {
            Close();
        }

        private void OnButtonClicked(int index)
        {
            SelectedButtonId = index;

            // Before confirmation the player can click other buttons, and each click replaces
            // SelectedButtonId.
            if (_startButton != null)
            {
                _startButton.Disabled = false;
                return;
            }

            ConfirmSelection();
        }

        private void OnStartButtonClicked()
        {
            if (SelectedButtonId >= 0)
            {
                ConfirmSelection();
            }
        }

        private async void ConfirmSelection()
        {
            // Disabling every button blocks a second choice while the animation runs and after it.
            foreach (var button in Buttons)
            {
                button.Disabled = true;
            }

            if (_startButton != null)
            {
                _startButton.Disabled = true;
            }

            try
            {
                await AnimateSelectedButtonAsync();
            }
            catch (OperationCanceledException)
            {
                // A cancelled animation stops here without raising ButtonSelected, and every
                // button is left disabled.
                return;
            }

            ButtonSelected?.Invoke(SelectedButtonId);
        }
    }
}
