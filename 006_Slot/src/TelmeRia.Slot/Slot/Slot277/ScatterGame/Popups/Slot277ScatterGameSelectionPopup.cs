/*
 * Drives the common scatter-selector popup for slot 277. InitializeComponents finds the "item{n}"
 * buttons, each button's "multiplier" text, and the "popup_types" holder, and the other methods
 * rely on these lists. Initialize switches the holder to the free spin type's popup state.
 * WaitItemSelectedAsync waits for the first button click and returns that button's index.
 * ShowSelectedAnimationAsync writes the multipliers, plays "win" on the chosen button, then dims
 * the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Slot.ScatterGameSelector;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Popups
{

    [SlotResource("slot/popups/common_scatter-selector/scene.object")]
    public class Slot277ScatterGameSelectionPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Written by the wait of whichever button is clicked, and read once WhenAny has completed.
        /// </summary>
        private int _selectedIndex;
        private IReadOnlyList<ButtonNode> _buttons;
        private IReadOnlyList<BitmapTextNode> _buttonsMultipliers;
        private AbstractNode _popupTypesHolder;

        public Slot277ScatterGameSelectionPopup(ContainerNode node)
            : base(node)
        {
        }

        public virtual void Initialize(Slot277ScatterGamePopupDto popupDto)
        {
            _popupTypesHolder.PostStateMachineEvent(popupDto.FreeSpinType.ScatterPopupState);
        }

        public async Task ShowSelectedAnimationAsync(GameSelected gameSelected, CancellationToken token)
        {
            for (int index = 0; index < gameSelected.ScatterInfos.Count; ++index)
            {
                var scatterInfo = gameSelected.ScatterInfos[index];
                // Filled by position, so ScatterInfos[i] goes to button i. For example, a
                // FreeSpinsMultiplier of 3 shows "3X".
                _buttonsMultipliers[index].TextRenderer.Text = string.Format("{0}X", scatterInfo.FreeSpinsMultiplier);
            }

            // The "win" state is awaited in full before any dimming starts.
            await _buttons[gameSelected.SelectedIndex].PostStateMachineEventAsync("win", token);

            // All other buttons dim together. For example, with three items and SelectedIndex 1,
            // buttons 0 and 2 get "dimmed".
            await Task.WhenAll(_buttons.Where((b, i) => i != gameSelected.SelectedIndex).Select(b => b.PostStateMachineEventAsync("dimmed", token))).WithCancellation(token);
        }

        public async Task<int> WaitItemSelectedAsync()
        {
            // WaitButtonPressedAsync matches the (item, index) overload of Select, so each wait
            // receives its own button's position. WhenAny finishes on the first click.
            await Task.WhenAny(_buttons.Select(WaitButtonPressedAsync)).WithCancellation(_cancelationToken);
            // Disabling every button after the first click keeps the player from picking a second
            // item.
            _buttons.ForEach(b => b.Disabled = true);

            return _selectedIndex;
        }

        private async Task WaitButtonPressedAsync(ButtonNode button, int buttonIndex)
        {
            await TaskHelpers.FromEvent(
                e => button.Clicked += e,
                e => button.Clicked -= e,
                _cancelationToken);

            // The index is the button's position in _buttons, which is the same index that
            // GameSelected.SelectedIndex is compared against when animating.
            _selectedIndex = buttonIndex;
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            var layoutNode = _sceneObject as ContainerNode;
            // The order of the buttons found here fixes every index this popup uses: the selection
            // result, the multiplier slots and the win or dimmed targets.
            _buttons = layoutNode.FindAllByPattern<ButtonNode>("item{0}");
            // Holds one multiplier text per button, in the same order as _buttons.
            _buttonsMultipliers = _buttons.Select(b => b.FindById<BitmapTextNode>("multiplier")).ToList();
            _popupTypesHolder = this.FindById<AbstractNode>("popup_types");
        }
    }
}
