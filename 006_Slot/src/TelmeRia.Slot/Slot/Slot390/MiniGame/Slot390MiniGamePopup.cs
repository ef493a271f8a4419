/*
 * Popup in which the player picks one of the item buttons found in its scene by the item_{0}
 * pattern. Each button gets its own task waiting for its Clicked event. The first task to finish
 * records its button's index in the shared _selectedIndex field. WaitItemSelectedAsync then
 * disables all buttons and returns that index. InitializeComponents must run before the wait,
 * because it fills the button list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot390.MiniGame
{
    /// <summary>
    /// Slot 390's mini game popup: the player picks one of its items (item_0, item_1 ...).
    /// </summary>
    [SlotResource("slot/popups/mini_game/scene.object")]
    public class Slot390MiniGamePopup : PopupV3Layout<Unit>
    {
        private int _selectedIndex;
        private IReadOnlyList<ButtonNode> _buttons;

        public Slot390MiniGamePopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>Waits until the player picks an item, and returns its index.</summary>
        public async Task<int> WaitItemSelectedAsync()
        {
            // Select passes each button together with its position, so the index recorded is the
            // button's place in _buttons. For example, a click on the third button found yields 2.
            await Task.WhenAny(_buttons.Select(WaitButtonPressedAsync)).WithCancellation(_cancelationToken);
            foreach (var button in _buttons)
            {
                // Disabling every button once the first pick is in keeps later clicks from
                // changing the choice.
                button.Disabled = true;
            }

            return _selectedIndex;
        }

        private async Task WaitButtonPressedAsync(ButtonNode button, int buttonIndex)
        {
            await TaskHelpers.FromEvent(
                e => button.Clicked += e,
                e => button.Clicked -= e,
                _cancelationToken);

            // Set by the click that finishes first; WhenAny returns as soon as that task ends.
            _selectedIndex = buttonIndex;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _buttons = ((ContainerNode)_sceneObject).FindAllByPattern<ButtonNode>("item_{0}");
        }
    }
}
